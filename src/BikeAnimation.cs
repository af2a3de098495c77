using UnityEngine;

/// <summary>
/// The player's riding animation; TrafficCollision turns its IK off while the player is paused.
/// </summary>
public class BikeAnimation : MonoBehaviour {
	public bool ikActive = true;
}
