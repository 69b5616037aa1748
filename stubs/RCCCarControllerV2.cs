// Stand-in for the car controller asset: the car's speed in km/h, read from its Rigidbody.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float maxspeed = 200;
    public bool canControl = true;
    public float speed { get { return GetComponent<Rigidbody>().velocity.magnitude * 3.6f; } }
}
