using UnityEngine;
using UnityEngine.UI;
using System.Collections; // Have to import to use IEnumerator--used for "coroutine".

public class VehicleBackwardSpeedLimit : MonoBehaviour
{

	//vars
	public Rigidbody userCarRigidbody;
	public RCCCarControllerV2 userCar;//drag Drop user's car in inspector.
	public float backwardSpeedPercent = 0.50f;//limit the user's car speed while driving backwards. 50% of max speed.
	public void Reset()
	{
		userCar = this.gameObject.GetComponent<RCCCarControllerV2>();
		userCarRigidbody = this.gameObject.GetComponent<Rigidbody>();
	}
	void Start()
	{
	}
	void Update()
	{
		// Over 90 degrees between velocity and facing means reversing. The cap treats maxspeed as
		// km/h, so dividing by 3.6 gives m/s: 200 * 0.5 / 3.6 ≈ 27.8.
		if (Vector3.Angle(userCarRigidbody.velocity, userCar.transform.forward) > 90 && (userCar.speed > userCar.maxspeed * backwardSpeedPercent))//check how fast user's car moving
		{
			//limit user's car backward speed, currently to half(50%).
			userCarRigidbody.velocity = userCarRigidbody.velocity.normalized * (userCar.maxspeed * backwardSpeedPercent / 3.6f);

		}
	}//end update
}//end class
