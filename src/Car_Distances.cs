using UnityEngine;

public class Car_Distances : MonoBehaviour {
	
	public GameObject FireInitializer;
	public GameObject Wheels;

	/// <summary>
	/// While a "trali" object stays inside the trigger, every child of Wheels keeps its animation
	/// playing.
	/// </summary>
	void OnTriggerStay (Collider triger)
	{
		if(triger.gameObject.tag.Equals("trali")){

			foreach(Transform childWeel in Wheels.transform)
			{
				childWeel.animation.Play();


			}
			
		}
	}

	/// <summary>
	/// Entering restarts the rocket firing on FireInitializer, which needs a RayCast component.
	/// </summary>
	void OnTriggerEnter (Collider triger)
	{
		if(triger.gameObject.tag.Equals("trali")){
			FireInitializer.GetComponent<RayCast>().SendMessage("CancelInvokeRepeating");
			FireInitializer.GetComponent<RayCast>().SendMessage("StartInvokeRepeating");

		}

	}
	/// <summary>
	/// Exit stops the firing, then stops the animations of the children of Wheels.
	/// </summary>
	void OnTriggerExit (Collider triger)
	{
		if(triger.gameObject.tag.Equals("trali")){
			FireInitializer.GetComponent<RayCast>().SendMessage("CancelInvokeRepeating");
		foreach(Transform childWeel in Wheels.transform)
		{
			childWeel.animation.Stop();
			
			
		}
	}
}


}
