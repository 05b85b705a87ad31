/*
 * Gives a boat one or more roles by flag: an original that removes itself on touching a LifeBoat,
 * a dropped boat that swaps itself for a random lifeboataway prefab on reaching SeaSurface, or a
 * floating boat locked in height after ten seconds while FixedUpdate pushes it sideways and eases
 * TurnS toward zero.
 */
using UnityEngine;
using System.Collections;

public class lifeboat : MonoBehaviour {
public GameObject[] lifeboataway;
public Rigidbody Boat;
public float Speed;
public float Speed2;
public float TurnS;
public bool lifeboatdeploy;
public bool OnWater;
public bool LBoriginal;
public bool Neg;
public bool Pos;
    private bool onoff = true;
// Use this for initialization
void Start () {
	if (OnWater) {
	StartCoroutine (LightFilck ());
	}
}



void OnTriggerEnter(Collider other)
{

if (LBoriginal) {
	if (other.tag == "LifeBoat") {
		Destroy (this.gameObject);
	}
}

if (lifeboatdeploy) {
if (other.tag == "SeaSurface") {
// onoff stops repeat triggers during the 0.05-second destroy delay from spawning extra boats.
if (onoff) {
onoff = false;
		Instantiate(lifeboataway[Random.Range(0, lifeboataway.Length)], this.transform.position, this.transform.rotation);
		Destroy (this.gameObject, 0.05f);
	}

	}
}

}

void FixedUpdate () {

if (OnWater) {
if (Neg) {
TurnS = TurnS - 0.005f;
if (TurnS < 0) {
TurnS = 0;

}

}
if (Pos) {
TurnS = TurnS + 0.005f;
if (TurnS > 0) {
TurnS = 0;
}

}


Boat.AddRelativeForce(Speed2, 0 , 0 * Time.deltaTime);
transform.Rotate(Vector3.down, TurnS * Time.deltaTime);	
	}	
}

IEnumerator LightFilck ()
    {
yield return new WaitForSeconds(10f);
// Assigning constraints replaces any set before, leaving only Y position frozen.
transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
    }

}
