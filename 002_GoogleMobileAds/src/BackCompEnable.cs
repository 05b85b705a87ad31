using UnityEngine;

/// <summary>
/// Empty behaviour. Attaching it changes nothing.
/// </summary>
public class BackCompEnable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
