/*
 * Keeps the device screen from sleeping once this object starts.
 */
using UnityEngine;

public class Appdontsleep : MonoBehaviour {

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void Update () {

	}
}
