using UnityEngine;

/// <summary>
/// Holds references to the trucks and the level manager; no behaviour of its own.
/// </summary>
public class GamePlayManager : MonoBehaviour {
	public DriveScript Truck;
	public DriveScript_OilTAnker BigTruck_Oil;
	public DriveScript_OilTAnker BigTruck_CarTruck;
	public LevelManager levelsManager;
	public bool gameIsPaued=false;
	// Use this for initialization
	void Start () {
	
	}	
	// Update is called once per frame
	void Update () {
	}
}
