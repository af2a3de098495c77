using UnityEngine;

/// <summary>
/// The small truck's driving script; GamePlayManager only holds a reference to it.
/// </summary>
public class DriveScript : MonoBehaviour {
}
