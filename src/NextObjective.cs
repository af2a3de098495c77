/*
 * Runs after an objective drop. After 3.4 seconds, DelayPrevious hides the previous objective,
 * makes the player truck's rigidbody non-kinematic and shows the canvas and HUD camera. For stored
 * levels other than 7 to 10, Delay also marks the level completed and loads GameOver after the
 * same wait. Levels 7, 8 and 9 instead activate a follow-on objective from
 * NextObjective_After_Drop, and level 10 activates none.
 */
using UnityEngine;
using System.Collections;

public class NextObjective : MonoBehaviour
{
	public GameObject[] NextObjective_After_Drop;
	public GameObject PreviousObjective;
	public GameObject PlayerTruck;
	public GameObject Canvas_Objects;
	public GameObject HudCam;

	void Start ()
	{




		StartCoroutine (DelayPrevious ());
		Debug.Log (PlayerPrefs.GetInt ("level"));
		if (PlayerPrefs.GetInt ("level") != 7 && PlayerPrefs.GetInt("level") != 8 && PlayerPrefs.GetInt("level") != 9 && PlayerPrefs.GetInt("level") != 10  ) {
			StartCoroutine (Delay ());
			Debug.Log ("insidddddddddddddddddddddddddddddddddddddd");
		} else {
			if(PlayerPrefs.GetInt ("level")==7)
			{
				NextObjective_After_Drop[0].SetActive (true);
			}
			else if(PlayerPrefs.GetInt ("level")==8)
			{
				NextObjective_After_Drop[1].SetActive (true);
			}
			if(PlayerPrefs.GetInt ("level")==9)
			{
				NextObjective_After_Drop[1].SetActive (true);
			}
			// DelayPrevious was already started above, so on this path it runs twice.
			StartCoroutine (DelayPrevious ());
			Debug.Log ("Calllllllllllllllll");
		}
	}
	
	IEnumerator Delay ()
	{
		// The delay matches DelayPrevious, so the HUD comes back just as the scene changes.
		yield return new WaitForSeconds (3.4f);
		PlayerPrefs.SetString ("levelState", "completed");
		PlayerPrefs.Save ();
		Application.LoadLevel ("GameOver");
	}
	IEnumerator DelayPrevious ()
	{
		Debug.Log("insideeeeeeeeeeeeeeeeCccccccccccccccccc");
		yield return new WaitForSeconds (3.4f);
		PreviousObjective.SetActive (false);
		PlayerTruck.GetComponent<Rigidbody> ().isKinematic = false;
		Canvas_Objects.SetActive (true);
		HudCam.SetActive (true);
	}
	
	
}
