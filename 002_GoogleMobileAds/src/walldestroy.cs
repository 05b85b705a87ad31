/*
 * Sets how a scenery or debris object reacts to collisions and triggers, with behaviour chosen by
 * its public flags: spawning replacement prefabs from Wall or WindowExp, swapping materials,
 * falling loose under physics, or destroying itself. Private flags start true in Start, and each
 * one closes its reaction after the first firing. The armed path runs in stages: a trigger tagged
 * high turns GoHighARMED into ARMEDspawn, which then starts SetExplosion.
 */
using UnityEngine;
using System.Collections;

public class Walldestroy : MonoBehaviour {

	private bool off;
	private bool off2;
	private bool off3;
	private bool off4;
	private bool onoff5;
	private bool onoff6;
	public bool GoHighARMED;
	public bool ARMEDspawn;
	public bool particaltrigger;
	public bool Sparks;
	public GameObject SparksIT;
	public bool Rooftile;
	public bool FuelStation;
	public bool WindowHouse;
	public bool Trees;
	public bool DeleteSpawnT;
	public bool WindTurbine;
	public Material mytexture;
	public GameObject Vehicle;
	public GameObject[] Wall;
	public GameObject[] WindowExp;
// Use this for initialization
void Start () {


// An object starting as GoHighARMED is not armed until it meets a high trigger.
if (GoHighARMED) {
ARMEDspawn = false;
}

		off = true;
		off2 = true;
		off3 = true;
		off4 = true;
		onoff5 = true;
        onoff6 = true;
}


void OnCollisionEnter(Collision other)
	{

if (ARMEDspawn) {
if (off2) {
if (other.gameObject.tag == "Ground") {

			GameObject Clone = (GameObject)Instantiate(Wall[Random.Range(0, Wall.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);
			// The clone copies this object's scale, since Instantiate here sets only position and
			// rotation.
			Clone.transform.localScale =  	this.gameObject.transform.localScale;

off2 = false;

			Destroy (this.gameObject);
}
}
}

if (Rooftile) {

		if (other.gameObject.tag == "Ground") {
				// Both branches need off and off2, so whichever tag fires first disables the other
				// too.
				if (off && off2) {
					Instantiate (Wall [Random.Range (0, Wall.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

					off = false;
					Destroy (this.gameObject);
				}
		}

		if (other.gameObject.tag == "File1") {
			if (off && off2) {
				Instantiate (Wall [Random.Range (0, Wall.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

                off2 = false;
				Destroy (this.gameObject);
			}
        }

        
    }


	}

        void OnTriggerEnter(Collider other2)
        {
if (off) {


if (GoHighARMED) {

if (other2.tag == "high") {


ARMEDspawn = true;
GoHighARMED = false;
}

}


// Once armed, any trigger entry reaches this; SetExplosion clears off before its first wait, so
// later entries skip the whole block.
if (ARMEDspawn) {
	StartCoroutine (SetExplosion ());
}




}



	if (Sparks) {


				// Nothing blocks repeat Ground triggers during the one-second delay before
				// destruction.
				if ((other2.gameObject.tag == "Ground") && (off)) {

			SparksIT.SetActive (true);

			Vehicle.GetComponent <Renderer> ().material = mytexture;

			Destroy (this.gameObject, 1f);

		}

	}

	if (particaltrigger) {

	
		if (other2.gameObject.tag == "Scud") {
			Destroy (other2.gameObject);
		}
}


	if (WindowHouse) {

	if (other2.gameObject.tag == "EXPLODE") {
								
								// WindowHouse, Trees, FuelStation and DeleteSpawnT share off4, so
								// each object reacts only to its first qualifying hit.
								if (off4) {

			Instantiate (WindowExp [Random.Range (0, WindowExp.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

			// Swaps in mytexture and leaves the object in place for 50 seconds before removal.
			GetComponent <Renderer> ().material = mytexture;



			Destroy (this.gameObject, 50f);

			off4 = false;
								}
						}

		}

		if (Trees) {

				if (other2.gameObject.tag == "EXPLODE") {
					if (off4) {

			GameObject Clone = (GameObject)Instantiate (WindowExp [Random.Range (0, WindowExp.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);
			Clone.transform.localScale =  	this.gameObject.transform.localScale;

						Destroy (this.gameObject);

						off4 = false;
					}

				}

		}

		if (FuelStation) {

		if (other2.gameObject.tag == "EXPLODE") {

			if (off4) {

			Instantiate (WindowExp [Random.Range (0, WindowExp.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

			// FuelStation keeps its object after the swap; only the effect is added.
			GetComponent <Renderer> ().material = mytexture;

			 off4 = false;

						}

		}

		}

if (DeleteSpawnT) {

if (other2.gameObject.tag == "EXPLODE") {
if (off4) {
			Instantiate (WindowExp [Random.Range (0, WindowExp.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

			Destroy (this.gameObject, 0f);

			 off4 = false;

}
}


if (other2.gameObject.tag == "vehicle") {
if (off4) {

			Instantiate (WindowExp [Random.Range (0, WindowExp.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

			Destroy (this.gameObject, 0f);

			 off4 = false;

}
}

}


	if (WindTurbine) {

		if (other2.gameObject.tag == "EXPLODE") {
							if (onoff5) {
					
								// Detaching and enabling gravity lets the piece fall on its own,
								// free of its parent.
								transform.parent = null;

								GetComponent <Rigidbody> ().isKinematic = false;
								GetComponent <Rigidbody> ().useGravity  = true;


								StartCoroutine (Timer3 ());
						}


				}


		if (other2.gameObject.tag == "Gen1") {


						if (onoff6) {


								Instantiate (WindowExp [Random.Range (0, WindowExp.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);

								Destroy (this.gameObject);

								onoff6 = false;
						}

				}


		}
}

IEnumerator Timer3()
		{

			// Cleared before the wait so further EXPLODE entries within the 0.2 seconds do not
			// restart this.
			onoff5 = false;

			yield return new WaitForSeconds (0.2f);

			GetComponent <Rigidbody> ().mass = 4;

		}


		IEnumerator Timer4()
		{

			off = false;

yield return new WaitForSeconds (5);

			off = true;



			yield return new WaitForSeconds (6);

			Destroy (this.gameObject);

		}



	IEnumerator SetExplosion(){

		// Cleared at once so the armed block and the off-guarded reactions do not repeat during
		// the six-second wait.
		off = false;


		yield return new WaitForSeconds (6);
	
			GameObject Clone2 = (GameObject)Instantiate(Wall[Random.Range(0, Wall.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);
			Clone2.transform.localScale =  	this.gameObject.transform.localScale;
			Destroy (this.gameObject);

	}

}
