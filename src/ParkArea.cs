using UnityEngine;

/// <summary>
/// When the user's car stands still inside this area, ParkOK(car) goes up to the node above it.
/// </summary>
public class ParkArea : MonoBehaviour
{
    public bool succeed;
    public float stopSpeed = 1;

    void Update()
    {
        RCCCarControllerV2 car = CarParkGameRule.single.userCar;
        succeed = GetComponent<Collider>().bounds.Contains(car.transform.position) && car.speed < stopSpeed;
        if (succeed)
            transform.parent.SendMessage("ParkOK", car.gameObject);
    }
}
