/*
 * Steers and propels a Rigidbody from pointer presses that a camera ray lands on tagged control
 * colliders, and on Start counts launches in PlayerPrefs to decide whether STUFFholder1 shows.
 * Each physics step turns FORWARD and BACK hits into Speed, turns LEFT and RIGHT hits into a turn
 * rate and a steering side, then caps velocity and turn rate, keeps easing toward the chosen side
 * and pushes the body forward.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserControl2 : MonoBehaviour {
	
		public float Cruise = 1.00f;
		public float MaxSpeed = 10;
		public float Acceleration = 10;
		public float Deceleration = 10;
		public float turnSpeed = 0.1f ;
		public float turnSpeedslow = 0.0006f;
		private  bool onoff = true;
		public AudioClip playsoundclip1;

	public GameObject STUFFholder1;
	public GameObject STUFFholder2;
	public GameObject STUFFholder3;
	public GameObject STUFFholder4;
	public GameObject STUFFholder5;
	public bool L1;
	public bool L2;
	public bool L3;
	public bool L4;
	public bool L5;
	public bool L6;
	public bool L7;
	public bool L8;
	public bool L9;
	public bool L10;
	public bool L11;
	public bool L12;

	public Rigidbody GameUnit;

		public Transform myTargetR;
		public Transform myTargetL;
		public Transform myTargetF;
		public GameObject Controls;

		public bool resetturnR = false; 
		public bool resetturnL = false;

		public float Alwaysmove;
		public float Speed;

		public LayerMask Maskedlayers;
		Ray ray;
		RaycastHit hit;

		bool left;
		bool right;

		public float Loyaltycount;

// Use this for initialization
void Start () {

		// A missing key reads as 0, so the first launch stores 1 and each later Start adds one.
		Loyaltycount = PlayerPrefs.GetFloat ("Loyaltycount");
		Loyaltycount = Loyaltycount + 1;
		PlayerPrefs.SetFloat ("Loyaltycount", Loyaltycount);

turnSpeed = 0;



resetturnR = false; 
resetturnL = false;


		GameUnit = GetComponent<Rigidbody>();

		left = false;
		right = false;
		STUFFholder1.SetActive (false);
		STUFFholder2.SetActive (false);
		STUFFholder3.SetActive (false);
		STUFFholder4.SetActive (false);
		STUFFholder5.SetActive (false);

if (L1) {

		// Each test reduces to its larger bound, so STUFFholder1 shows from a count of 4; at 12
		// the first two tests pass and the rest fail, with the same result.
		if ((Loyaltycount >= 2) && (Loyaltycount >= 4)) {
			STUFFholder1.SetActive (true);
		}
		if ((Loyaltycount >= 5) && (Loyaltycount >= 10)) {
			STUFFholder1.SetActive (true);
		}
		if ((Loyaltycount >= 11) && (Loyaltycount >= 20)) {
			STUFFholder1.SetActive (true);
		}
		if ((Loyaltycount >= 21) && (Loyaltycount >= 28)) {
			STUFFholder1.SetActive (true);
		}
		if ((Loyaltycount >= 29) && (Loyaltycount >= 600)) {
			STUFFholder1.SetActive (true);
		}

}


}

	void FixedUpdate()
	{

		if (Input.GetMouseButton (0)) {

			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
			if (Physics.Raycast (ray, out hit, float.PositiveInfinity, Maskedlayers)) {

				if (hit.collider.tag == "FORWARD") {

					// Lowering Speed strengthens the push below, whose force is Cruise minus Speed
					// times the step.
					Speed = Speed - (Acceleration * Time.deltaTime);
				}
				if (hit.collider.tag == "BACK") {
					if (Speed < 3050) {
						Speed = Speed + (1630 * Time.deltaTime);
					}
				}
			}

		} else {

			// With Deceleration 10 and a 0.02 s step, Speed moves 0.2 toward zero each step, and a
			// value of 0.15 snaps to 0 instead of overshooting.
			if (Speed > Deceleration * Time.deltaTime) {
				Speed = Speed - (Deceleration * Time.deltaTime);
			} else {
				if (Speed < -Deceleration * Time.deltaTime) {
					Speed = Speed + (Deceleration * Time.deltaTime);
				} else {
					Speed = 0;
				}  
			}

		}

if (Speed < -10000) {
	Speed = -10000;
}

			if (Input.GetMouseButton (0) && hit.collider != null) {
				if (hit.collider.tag == "LEFT") {

			turnSpeed = turnSpeed + 0.0004f;
					left = true;
					right = false;

					Quaternion tarRotation = Quaternion.LookRotation (myTargetL.position - transform.position);
					transform.rotation = Quaternion.Lerp (transform.rotation, tarRotation, Time.deltaTime * turnSpeed);

					// The next RIGHT step will zero the turn rate built up while turning left.
					resetturnR = true; 
				}

				if (hit.collider.tag == "RIGHT") {

					left = false;
					right = true;

			turnSpeed = turnSpeed + 0.0004f;

					Quaternion tarRotation = Quaternion.LookRotation (myTargetR.position - transform.position);
					transform.rotation = Quaternion.Lerp (transform.rotation, tarRotation, Time.deltaTime * turnSpeed);

					resetturnL = true; 

				}

			}

		if (GetComponent<Rigidbody>().velocity.magnitude > MaxSpeed)
		{
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * MaxSpeed;
		}

		// With a side held, the net gain is 0.00035 per step, so the rate reaches its 0.07 cap
		// after 200 steps.
		turnSpeed = turnSpeed - 0.00005f;
if (turnSpeed <= 0) {
				turnSpeed = 0;
		}

		if (turnSpeed >= 0.07f) {
			turnSpeed = 0.07f;
		}

		// The side persists after release, so the heading keeps easing toward that target;
		// turnSpeedslow keeps it moving even at zero turn rate.
		if (right) {

		Quaternion tarRotation = Quaternion.LookRotation (myTargetR.position - transform.position);
		transform.rotation = Quaternion.Lerp (transform.rotation, tarRotation, Time.deltaTime *turnSpeed + turnSpeedslow);
		
				if (resetturnR) {

					turnSpeed = 0;

					resetturnR = false; 
				}

		}

		if (left) {
		Quaternion tarRotation = Quaternion.LookRotation (myTargetL.position - transform.position);
		transform.rotation = Quaternion.Lerp (transform.rotation, tarRotation, Time.deltaTime *turnSpeed + turnSpeedslow);

				if (resetturnL) {

					turnSpeed = 0;

					resetturnL = false; 
				}
		}

		// Alwaysmove adds a forward move that bypasses physics.
		GameUnit.AddRelativeForce(0, 0 , Cruise - Speed * Time.deltaTime);
		transform.Translate(Vector3.forward* Time.deltaTime *Alwaysmove);
	}


}
