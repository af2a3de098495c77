using UnityEngine;
using System.Collections;

public class TowAnimationRotateTyres : MonoBehaviour {
	private bool tyre_rotation;

	// Use this for initialization
	void Start () {
		tyre_rotation = true;
		StartCoroutine(Delay());
	}
	IEnumerator Delay()
	{
		// Scaled game time, so the spin runs 5.5 seconds unless play is paused.
		yield return new WaitForSeconds(5.5f);
		tyre_rotation = false;
	}
	// Update is called once per frame
	void Update () {
		if (tyre_rotation) {
			// Five degrees each frame.
			gameObject.transform.Rotate (0, 0, -5);
		}
	}
}
