using UnityEngine;
using DG.Tweening;
using MEC;

/// <summary>
/// Stub: the park callback below is accepted and ignored.
/// </summary>
public class PassengerGet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void ParkOK(GameObject target) { }
}
