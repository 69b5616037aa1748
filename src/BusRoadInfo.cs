using UnityEngine;

/// <summary>
/// Points on the car: list leads to the door, list2 out of it, list3 are the seats.
/// </summary>
public class BusRoadInfo : MonoBehaviour
{
    public Transform[] list;
    public Transform[] list2;
    public Transform[] list3;
}
