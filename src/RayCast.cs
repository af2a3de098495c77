/*
 * Fires rockets from this object's position and rotation. StartInvokeRepeating clones Rocket every
 * 0.5 seconds after a 0.5 second wait, and CancelInvokeRepeating stops it. Each clone is
 * activated, gets its RocketScript enabled and is destroyed 0.7 seconds later. CheckRaycasting
 * reports whether the first collider within 10 units ahead is tagged "trali".
 */
using UnityEngine;

public class RayCast : MonoBehaviour {
	RaycastHit hit;
	public GameObject Rocket;
	private GameObject Clones;
	// Use this for initialization
	void Start () {
		StartInvokeRepeating();
	}
	
	public void StartInvokeRepeating(){
		InvokeRepeating ("RocketClones", 0.5f, 0.5f);
	}
	
	public void CancelInvokeRepeating(){
		CancelInvoke("RocketClones");
	}
	
	public void RocketClones(){
		Clones = Instantiate (Rocket, transform.position, transform.rotation) as GameObject;
		Clones.SetActive (true);
	 Clones.GetComponent<RocketScript> ().enabled = true;
		

		Destroy (Clones, 0.7f);


	}
	public bool CheckRaycasting()
	{
		Debug.DrawRay (transform.position, transform.forward * 10, Color.red);
		
		if (Physics.Raycast (transform.position, transform.forward, out hit, 10)) {
			if(hit.transform.tag == "trali" )
			{
				Debug.Log("rayyyyyyyyyyyyyy");
				return true;
			}
			
			
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
