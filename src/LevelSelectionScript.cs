using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	/// <summary>
	/// 1 when the player goes back from level selection; MainManager then opens the truck selection.
	/// </summary>
	public static int BackToTruckSelectionCheck;
}
