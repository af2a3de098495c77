// Stand-in for the analytics helper, not the helper itself: nothing is sent, the call is only logged.
using UnityEngine;

public static class AGameUtils
{
	public static void initAnalytics()
	{
		Debug.Log("AGameUtils.initAnalytics");
	}
}
