using UnityEngine;

/// <summary>
/// Removes the object timerdel seconds after Start. The default is 11.
/// </summary>
public class DeleteObjecttimer : MonoBehaviour {
    public float timerdel = 11;
	// Use this for initialization
	void Start () {
        Destroy(gameObject, timerdel);
	}

}
