/*
 * Spins or drifts an object in modes chosen by inspector flags, all checked each physics step.
 * TitanicBack and TornadoDEL move while their spin or drift speed grows; tank, tank2 and turbine
 * spin, and TurnCamL/TurnCamR flip the tank's rate. Windturbine and EF4 spin at turnspeedplus,
 * which staying in SkySpecialforces or SkyArmy triggers raises up to a cap, and leaving them slows
 * via Slow or Slow2. SkyArmy contact turns a Windturbine into EF4.
 */
using UnityEngine;

public class Fanrotate : MonoBehaviour {
	public bool tank;
	public bool tank2;
	public bool TornadoDEL;
	public bool Dele25;
	public bool Dele35;
	public GameObject Force1;
	public GameObject Force2;
	public bool EF4;
	public bool Slow;
	public bool Slow2;

	public bool TitanicBack;
	public bool turbine;
	public bool Windturbine;
	public bool Building;

	public float turnspeed;
	public float turnspeedplus;
	public float SinkSpeed1 = 0.2f;
	public float BuildingTurn;

	Vector3 randomDirection;
	bool DirectionSet = true;
	// Use this for initialization
	void Start () {
		// One random axis is fixed at start; Building spins around it at a rate re-rolled between
		// 0 and BuildingTurn each step.
		randomDirection = new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), Random.Range (-1f, 1f));
		if(TornadoDEL){
		
			Force1.SetActive (false);
			Force2.SetActive (false);
			// Lifetimes: Dele25 destroys after 25 s and Dele35 after 38 s; if both are set the
			// earlier one wins.
			if (Dele25) {
			
				Destroy (gameObject , 25);
			}
			if (Dele35) {

				Destroy (gameObject , 38);
			}

		}
	}
	
	void FixedUpdate () {
		if (TitanicBack) {

			turnspeed += 0.024f;

			transform.Translate (Vector3.up * Time.deltaTime * SinkSpeed1);
			transform.Rotate (Vector3.back, turnspeed * Time.deltaTime);
		}
		if (TornadoDEL) {

			SinkSpeed1 += 0.002f;

			transform.Rotate (Vector3.up, turnspeed * Time.deltaTime);
			transform.Translate (Vector3.back  * Time.deltaTime * SinkSpeed1);
		}


	

		if (tank) {
			transform.Rotate (Vector3.up, turnspeed * Time.deltaTime);
		}
		if (tank2) {
			transform.Rotate (Vector3.back , turnspeed * Time.deltaTime);
		}
		if (turbine) {
			
			turnspeed += 0.000001f;
			transform.Rotate (Vector3.back , turnspeed * Time.deltaTime);

		}
		if (Building) {
			transform.Rotate(randomDirection , Random.Range  (0f, BuildingTurn )* Time.deltaTime     );




		}

		if (Windturbine) {
		
		
			// After leaving the boost trigger, spin drops 0.1 per step; once it goes below zero
			// Slow clears and the drop stops.
			if (Slow) {
			
				turnspeedplus -= 0.1f;
			}
			if (turnspeedplus < 0f) {
				Slow = false;
			}
			transform.Rotate (Vector3.back, turnspeedplus * Time.deltaTime);
		}

		if (EF4) {


			if (Slow2) {

				turnspeedplus -= 0.2f;
			}
			if (turnspeedplus < 0f) {
				Slow2 = false;
			}
			transform.Rotate (Vector3.back, turnspeedplus * Time.deltaTime);
		}

	}

	public void TurnCamL() {
		if (tank) {
            turnspeed = -0.9f;
        }
	}

	public void TurnCamR() {
		if (tank) {
            turnspeed = 0.9f;
        }
	}

	void OnTriggerStay (Collider other){
		if (Windturbine) {
		
			if (other.tag == "SkyArmy") {

				EF4 = true;
				Windturbine = false;


			}
			// Caps are 90 for Windturbine and 190 for EF4; SkySpecialforces adds 0.2 and SkyArmy
			// 0.4 per physics step spent inside.
			if (turnspeedplus > 90f) {

				turnspeedplus = 90f;
			}

			if (Slow == false && turnspeedplus < 0f ) {
				turnspeedplus = 0f;
			}

			if( other.tag == "SkySpecialforces"){

				turnspeedplus += 0.2f;

			}
		}

		if (EF4) {
			if (turnspeedplus > 190f) {

				turnspeedplus = 190f;
            }

			if (Slow2 == false && turnspeedplus < 0f) {
				turnspeedplus = 0f;
			}
			if (other.tag == "SkyArmy") {

				turnspeedplus += 0.4f;

			}
		}

	}


	void OnTriggerExit (Collider other2){
		if (Windturbine) {
			
			if (other2.tag == "SkySpecialforces") {
			
				Slow = true;

			}
		}

		if (EF4) {

			if (other2.tag == "SkyArmy") {

				Slow2 = true;

			}
		}




	}
}
