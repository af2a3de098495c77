using UnityEngine;

/// <summary>
/// The big trucks' driving script; GamePlayManager only holds references to it.
/// </summary>
public class DriveScript_OilTAnker : MonoBehaviour {
}
