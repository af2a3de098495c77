/*
 * Moves the rocket 2 units along its local forward axis each frame. Entering a trigger tagged
 * "vehicle" spawns Explosionfires there, shrinks Bar's x scale by 0.1 and destroys the rocket.
 * Once that scale reaches zero or below, the level is saved as failed and GameOver loads.
 */
using UnityEngine;
public class RocketScript : MonoBehaviour {
	public GameObject Bar;
	public GameObject Explosionfires;
	void Update () 
	{
		transform.Translate (0f, 0f, 2f);
		
		
		
		Destroy (gameObject,2f);
		
		
		
	}
	void OnCollisionEnter(Collision col)
	{
		
		
		
	}
	void OnTriggerEnter(Collider cols)
	{
		if (cols.gameObject.tag.Equals ("vehicle")) {
				Instantiate (Explosionfires, cols.gameObject.transform.position, cols.gameObject.transform.rotation);
				Debug.Log ("destroyed");

				Bar.transform.localScale -= new Vector3 (0.1f, 0f, 0f);
				if (Bar.transform.localScale.x < 0 || Bar.transform.localScale.x == 0) {
					PlayerPrefs.SetString ("levelState", "falied");
					PlayerPrefs.Save ();
					Application.LoadLevel ("GameOver");
				}
				Destroy (gameObject);
			}
	}
}
