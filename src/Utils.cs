using UnityEngine;

public class Utils {

	/// <summary>
	/// A screen x given as a percentage of the screen's width: 74 gives 74 % of Screen.width.
	/// </summary>
	public static float getX(float percent)
	{
		return Screen.width * percent / 100f;
	}
}
