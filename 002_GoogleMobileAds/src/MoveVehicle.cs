using UnityEngine;

/// <summary>
/// Drives the vehicle forward at SpeedHigh units a second while enabled. GetHeavy enables it on the
/// first SkyRescue entry.
/// </summary>
public class MoveVehicle : MonoBehaviour {
	public float SpeedHigh;

	void FixedUpdate () {
		transform.Translate (Vector3.forward * Time.deltaTime * SpeedHigh);
	}
}
