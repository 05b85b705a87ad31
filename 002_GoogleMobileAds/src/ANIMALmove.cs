/*
 * Moves the object forward at MoveAnimal units per second while easing its heading toward the
 * scene object named Tornado, so it curves in toward it.
 */
using UnityEngine;

public class ANIMALmove : MonoBehaviour {
    public GameObject Tornado;
	public Transform Tornadopos;
	public float MoveAnimal;
	


	void Start () {
        Tornado = GameObject.Find("Tornado");
		Tornadopos = Tornado.transform;
	}
	
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime * MoveAnimal);
	    Quaternion rotation = Quaternion.LookRotation(Tornadopos.position - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 0.5f);
	}
}
