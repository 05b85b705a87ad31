/*
 * Destroys the object when it collides with an object named Ocean.
 */
using UnityEngine;

public class DestroyGameOBJ : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter (Collision other) {
		
		if(other.gameObject.name == "Ocean")
		{
            Destroy(gameObject);
		}
	}

}
