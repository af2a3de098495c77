using UnityEngine;
using UnityEngine.UI;

public class MainPartgarbageAnimation : MonoBehaviour {
	public GameObject PlayerTruck;
	public GameObject CanvasObj;
	public GameObject Came;


	// Use this for initialization
	void Start () {
		// Hides the canvas, player truck and camera as soon as the scene starts.
		CanvasObj.SetActive (false);
		PlayerTruck.SetActive (false);
		Came.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

	}
}
