/*
 * Moves a walking, running or dying figure and removes it with effect prefabs when certain tagged
 * triggers reach it. Start holds it kinematic with its box collider off for three seconds before
 * Timer hands it to physics; FixedUpdate then moves it along local x by the active mode flags and
 * turns it around on a timer. Each trigger kind has its own one-shot flag, and the coroutines
 * stage delayed collider shutdown and destruction.
 */
using UnityEngine;
using System.Collections;

public class moveforward : MonoBehaviour {
	public float Speed;

	private bool off2;
	private bool off3;
	private bool off4;
	private bool off5;
	private bool off6;
	public bool Killchem;
	public bool walkingman;
	public bool runningman;
	public bool dieingman;
	
public	GameObject[] Burn;
public GameObject[] Explode1;
public GameObject[] Explode2iron;
public GameObject[] Explode3acid;
public GameObject[] CemExplode;
public TrailRenderer emit2;

    public float timerss;
	public float timerss2;
// Use this for initialization
	void Start () {

		off2 = true;
		off3 = true;
		off4 = true;
		off5 = true;
		off6 = true;

		Killchem = true;

		// The first automatic turn comes after 20 seconds, and timerss also blocks collision turns
		// until then.
		timerss = 20;
        timerss2 = 20;

				GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Rigidbody> ().useGravity= false;
		GetComponent<BoxCollider> ().enabled = false;

		StartCoroutine(Timer());

	}

    void FixedUpdate()
    {
        timerss = timerss - Time.deltaTime; 
		timerss2 = timerss2 - Time.deltaTime; 
		if (timerss2 < 0) {
		// Flips 180 degrees about y, then again every 10 seconds.
		transform.rotation = transform.rotation * Quaternion.Euler(0, 180f, 0);
		timerss2 = 10;
	}	

		// Mode flags are not exclusive; each set flag adds its own step and animation.
		if (runningman) {
        gameObject.transform.Translate(Vector3.right * Time.deltaTime * Random.Range(0.2f, 0.5f));
        gameObject.GetComponentInChildren<Animator>().Play("RunningMan");
    	}


		if (dieingman) {
        gameObject.transform.Translate(Vector3.right * Time.deltaTime * Random.Range(6f, 6f));
        gameObject.GetComponentInChildren<Animator>().Play("DieMan");
		// Killchem makes the death sequence start once, six seconds before the object is
		// destroyed.
		if (Killchem) {
			Killchem = false;
		StartCoroutine(Painfilldeath());
			 }
	}



		if (walkingman) {
      gameObject.transform.Translate(Vector3.right * Time.deltaTime * Random.Range(1.1f, 1.2f));
       gameObject.GetComponentInChildren<Animator>().Play("WalkingMan");
		}
    }








	void OnTriggerEnter(Collider other)
		{

	if (off4) {
			
			if (other.gameObject.tag == "Ground") {
			// Ground contact starts a four-second removal: collider off after 2 seconds, object
			// gone 2 seconds later.
			StartCoroutine(Timer3());
			off4 = false;
			}


			}


// Totaldestroy is tested inside this block, so once a Nukedamage hit clears off2 it is ignored.
if (off2) {
				if (other.gameObject.tag == "Nukedamage") {


						GetComponent<TrailRenderer> ().enabled = true;

						StartCoroutine (Timer2 ());

						off2 = false;
				}



if (other.gameObject.tag == "Totaldestroy") {
	// FromToRotation of up onto up is the identity, so the effect spawns unrotated.
	Quaternion rot = Quaternion.FromToRotation (Vector3.up, Vector3.up);
	
						Instantiate (Burn [Random.Range (0, Burn.Length)], this.gameObject.transform.position, rot);


	

				off2 = false;
				Destroy (this.gameObject);
				}


		}




if (off3) {
				if (other.gameObject.tag == "AAplane") {
					Quaternion rot2 = Quaternion.FromToRotation (Vector3.up, Vector3.up);
						Instantiate (Explode1 [Random.Range (0, Explode1.Length)], this.gameObject.transform.position, rot2);

		

					off3 = false;
					Destroy (this.gameObject);
				}
		
			}



if (off5) {
				if (other.gameObject.tag == "IronCannon") {
					Quaternion rot3 = Quaternion.FromToRotation (Vector3.up, Vector3.up);
				Instantiate (Explode2iron [Random.Range (0, Explode2iron.Length)], this.gameObject.transform.position, rot3);


				off5 = false;
					Destroy (this.gameObject);
				}
		
			}
if (off6) {
	if (other.gameObject.tag == "Acid") {

		Instantiate (Explode3acid [Random.Range (0, Explode3acid.Length)], this.gameObject.transform.position, this.gameObject.transform.rotation);


		off6 = false;
		Destroy (this.gameObject);
	}

}



	
	}

	void OnCollisionEnter(Collision other2)
	{

		// Once timerss is negative, a collision turns the figure around and blocks further
		// collision turns for one second.
		if (timerss < 0) {
		transform.rotation = transform.rotation * Quaternion.Euler(0, 180f, 0);
		timerss = 1;
	}


	}

    IEnumerator Timer()
    {

        yield return new WaitForSeconds(3f);
			
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody> ().useGravity= true;
		GetComponent<BoxCollider> ().enabled = true;
		

    }

	IEnumerator Timer2()
	{
				
		

		yield return new WaitForSeconds (8.5f);

		GetComponent<BoxCollider> ().enabled = false;

		yield return new WaitForSeconds (1.5f);
		
		// Destroy takes effect at the end of the frame, so the two lines after it still run,
		// detaching the trail so it outlives the object and fades out.
		Destroy(this.gameObject);

		emit2.transform.parent = null;
		emit2.GetComponent <TrailRenderer> ().autodestruct = true;
	}

	IEnumerator Timer3()
	{



		yield return new WaitForSeconds (2f);

		GetComponent<BoxCollider> ().enabled = false;

		yield return new WaitForSeconds (2f);

		Destroy(this.gameObject);

	}

	IEnumerator Painfilldeath()
	{
	Quaternion rot = Quaternion.FromToRotation (Vector3.up, Vector3.up);
		yield return new WaitForSeconds (5f);
		Instantiate (CemExplode [Random.Range (0, CemExplode.Length)], this.gameObject.transform.position, rot);  
		yield return new WaitForSeconds (1f);
		Instantiate (CemExplode [Random.Range (0, CemExplode.Length)], this.gameObject.transform.position, rot);  
		Destroy(this.gameObject);
	}

}
