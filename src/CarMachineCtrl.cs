/*
 * Holds the car's RadioUI, which the level builder assigns.
 */
using UnityEngine;

public class CarMachineCtrl : MonoBehaviour
{
    public RadioUI radioui;
}
