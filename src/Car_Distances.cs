/*
 * Drives firing and wheel animation from colliders tagged "trali". While one stays in this
 * trigger, every child of Wheels plays its animation. On entry and exit, the repeating fire
 * schedule of the RayCast on FireInitializer is restarted or stopped.
 */
using UnityEngine;

public class Car_Distances : MonoBehaviour {
	
	public GameObject FireInitializer;
	public GameObject Wheels;

	void OnTriggerStay (Collider trigger)
	{
		if(trigger.gameObject.tag.Equals("trali")){

			foreach(Transform childWheel in Wheels.transform)
			{
				childWheel.animation.Play();


			}
			
		}
	}

	void OnTriggerEnter (Collider trigger)
	{
		if(trigger.gameObject.tag.Equals("trali")){
			// Cancelling before restarting keeps a second entry from stacking another repeating
			// schedule.
			FireInitializer.GetComponent<RayCast>().SendMessage("CancelInvokeRepeating");
			FireInitializer.GetComponent<RayCast>().SendMessage("StartInvokeRepeating");

		}

	}
	/// <summary>
	/// Exit stops the firing, then stops the animations of the children of Wheels.
	/// </summary>
	void OnTriggerExit (Collider trigger)
	{
		if(trigger.gameObject.tag.Equals("trali")){
			FireInitializer.GetComponent<RayCast>().SendMessage("CancelInvokeRepeating");
		foreach(Transform childWheel in Wheels.transform)
		{
			childWheel.animation.Stop();
			
			
		}
	}
}


}
