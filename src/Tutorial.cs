/*
 * On first launch, when PlayerPrefs key "Tutorial_Start" is 0, hides the canvases, HUD and map
 * cameras and the first child, shows the tutorial for three seconds, then restores them; later
 * launches skip straight to the normal view. HelpBtn reopens the tutorial with time paused, and
 * HelpBtnCross restores the views and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour {
	public GameObject MainCanvas;
	public GameObject ObjectiveCanvas;
	public GameObject HudCam;
	public GameObject MapCam;
	public GameObject Tutorial_Obj;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Tutorial_Start") == 0) {
			MainCanvas.SetActive (false);
			ObjectiveCanvas.SetActive (false);
			HudCam.SetActive (false);
			MapCam.SetActive (false);
			Tutorial_Obj.SetActive (true);
			StartCoroutine (delay ());
			// Saved immediately, so quitting during the three-second wait still counts the
			// tutorial as seen.
			PlayerPrefs.SetInt ("Tutorial_Start", 1);
			PlayerPrefs.Save ();
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
		} else {
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			Tutorial_Obj.SetActive (false);
			MapCam.SetActive (true);
		}
	}

	IEnumerator delay()
	{
		yield return new WaitForSeconds (3f);
		gameObject.transform.GetChild (0).gameObject.SetActive (true);
		MainCanvas.SetActive (true);
		ObjectiveCanvas.SetActive (true);
		HudCam.SetActive (true);
		Tutorial_Obj.SetActive (false);
		MapCam.SetActive (true);
	}

	public void HelpBtn()
	{
		if (Tutorial_Obj.activeInHierarchy) {
			Tutorial_Obj.SetActive (false);
		} else {
			MainCanvas.SetActive (false);
			HudCam.SetActive (false);
			MapCam.SetActive (false);
			// WaitForSeconds runs on scaled time, so a pending delay coroutine stalls until
			// HelpBtnCross sets timeScale back to 1.
			Time.timeScale = 0f;
			Tutorial_Obj.SetActive (true);

		}
	}

	public void HelpBtnCross()
	{
		MainCanvas.SetActive (true);
		HudCam.SetActive (true);
		Tutorial_Obj.SetActive (false);
		MapCam.SetActive (true);
		Time.timeScale = 1f;
		Tutorial_Obj.SetActive (false);

	}
}
