/*
 * Shrinks Bar's x scale by 0.1 on each collision with an object tagged "traffic", and at zero or
 * below saves the level as failed and loads GameOver. CheckRaycasting looks up to 20 units
 * forward. On an ObjectivePoint hit it turns off the Animator and BikeAnimation on the object
 * named "Player", and StopBikes turns them back on 4 seconds later.
 */
using UnityEngine;
using System.Collections;
public class TrafficCollision : MonoBehaviour
{
	public GameObject Bar;
	RaycastHit hit;
	void Start ()
	{		
	}

	void OnCollisionEnter (Collision colsn)
	{		if (colsn.gameObject.tag.Equals ("traffic")) {
			Bar.transform.localScale -= new Vector3 (0.1f, 0f, 0f);
			if (Bar.transform.localScale.x < 0 || Bar.transform.localScale.x == 0) {
				PlayerPrefs.SetString ("levelState", "falied");
				PlayerPrefs.Save ();
				Application.LoadLevel ("GameOver");
			}
		}
	}

	IEnumerator StopBikes ()
	{

		yield return new WaitForSeconds (4f);
		GameObject.Find ("Player").GetComponent<BikeAnimation> ().ikActive = true;
		GameObject.Find ("Player").GetComponent<BikeAnimation> ().enabled = true;
		GameObject.Find ("Player").GetComponent<Animator> ().enabled = true;
	}

	public bool CheckRaycasting ()
	{
		Debug.DrawRay (transform.position, transform.forward * 20, Color.red);		
		if (Physics.Raycast (transform.position, transform.forward, out hit, 20)) {		
			Debug.Log ("ray hit object:" + hit.transform.gameObject.name);
			
			if (hit.transform.tag == "ObjectivePoint") {
				Debug.Log ("rayyyyyyyyyyyyyy");
				GameObject.Find ("Player").GetComponent<Animator> ().enabled = false;
				GameObject.Find ("Player").GetComponent<BikeAnimation> ().ikActive = false;
				GameObject.Find ("Player").GetComponent<BikeAnimation> ().enabled = false;
				StartCoroutine (StopBikes ());
				return true;
			}
		}
		return false;
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
