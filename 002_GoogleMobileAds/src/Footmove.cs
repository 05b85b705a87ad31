/*
 * Moves an object along its facing at FootSpeed while turning it toward the ParticalsGroundmarksF2
 * object. A Robot does this in stop-start steps driven by Changeformat; a COW does it only while
 * TEST is on, which entering a SkySpecialforces trigger sets when Ground is tagged Ground, and
 * leaving clears. FootSpeed ramps toward -0.8 while TEST is on and back to about zero when off.
 * CowEnergy turns COW off 10 s after a trigger exit.
 */
using UnityEngine;
using System.Collections;


public class Footmove : MonoBehaviour {

    public AudioClip[] playsoundclip;


	public GameObject FootGopoint;
	public GameObject Ground;
	Transform myTarget;
	Transform myTarget2;
	public float waitspeed;
	public float wigglerate;
	public float wiggleMagnitude;
		
	public float FootSpeed;
	bool Movefoot = true;
	bool onoff = true;
	public bool COW;
	public bool Robot;
	bool incr  ;
	public bool TEST;

	float rann;

	float rann2 = 0.0005f;

	// Use this for initialization
	void Start () {
		FootGopoint = GameObject.Find ("ParticalsGroundmarksF2");
		if(COW){
			Ground = GameObject.Find ("FarmLAND");
		}
		TEST = false;
		incr = true;
		rann = Random.Range (0.0007f, 0.0004f);


	}
	
	void FixedUpdate () {
		if (TEST) {

			myTarget2 = FootGopoint.transform;

			// While TEST is on, FootSpeed drops by rann per step until it passes -0.8; at rann
			// 0.0005 that is about 1600 steps from zero.
			if (FootSpeed <= -0.8f) {
				incr = false;
			}

			if (FootSpeed >= -0.8f) {
				incr = true;
			}

			if (incr) {

				FootSpeed -= rann;
			}
				

		}
		if (!TEST) {

            myTarget2 = null;

			if (FootSpeed <= 0f) {

				FootSpeed += rann;
				FootSpeed += rann2;

			}

		}



		if (Robot) {


			if (Movefoot) {
				if (onoff) {
					StartCoroutine (Changeformat ());
					onoff = false;
				}

				myTarget = FootGopoint.transform;
            

				if (myTarget) {

					transform.Translate (Vector3.right * wigglerate * Time.deltaTime * wiggleMagnitude);
					transform.Translate (Vector3.forward * Time.deltaTime * FootSpeed);
					Quaternion rotation = Quaternion.LookRotation (
						                      myTarget.position - transform.position);
					transform.rotation = Quaternion.Lerp (
						transform.rotation,
						rotation,
						Time.deltaTime * 8.0f);

				}
			}
			;
		}
		;

		if(myTarget2){
		
				transform.Translate (Vector3.forward * Time.deltaTime * FootSpeed);


				Quaternion rotation = Quaternion.LookRotation (
					myTarget2.position - transform.position);
				transform.rotation = Quaternion.Lerp (
					transform.rotation,
					rotation,
					Time.deltaTime * 0.5f);

			}
		


	}





	void OnTriggerEnter (Collider other){

		if (COW) {
			if (other.gameObject.tag == "SkySpecialforces" & Ground.gameObject.tag == "Ground") {

				TEST = true;

			}
		}
		
		



	}
	void OnTriggerExit (Collider other){
		if (COW) {
			if (other.gameObject.tag == "SkySpecialforces") {

				TEST = false;
				// CowEnergy clears onoff before its first wait, so the second block below cannot
				// start it again on the same exit.
				if (onoff) {


					StartCoroutine (CowEnergy ());
				}



			}
		}
		if (COW) {
			if (Ground.gameObject.tag == "Ground") {

				TEST = false;
				if (onoff) {


					StartCoroutine (CowEnergy ());
				}



			}
		}


	}



















	/// <summary>
	/// Cycle: move for waitspeed, stop for twice waitspeed, then reset onoff so FixedUpdate starts
	/// the next cycle.
	/// </summary>
	IEnumerator Changeformat()
    {

		yield return new WaitForSeconds (waitspeed);
		Movefoot = false;
		yield return new WaitForSeconds (waitspeed);
		yield return new WaitForSeconds (waitspeed);
		Movefoot = true;
		onoff = true;



	}

	IEnumerator CowEnergy(){

		onoff = false;
		yield return new WaitForSeconds (10);
		COW = false;

		onoff = true;
		myTarget2 = null;
	}






}
