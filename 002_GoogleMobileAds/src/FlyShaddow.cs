/*
 * Keeps a shadow object under a target's position at height 0.9, facing near straight up, and
 * destroys it once no target is left. The target is either the nearest Heli-tagged object, found
 * by polling, or the FollowT transform when FollowParent is set. Touching a DeleteShaddow trigger
 * also destroys it.
 */
using UnityEngine;

public class FlyShaddow : MonoBehaviour {

	Transform myTarget;
	public Transform FollowT;
	GameObject[] target;
	float timeUpdate;
	public bool Findclosest;
	public bool FollowParent;

	public bool turn;
	public bool dontturn;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if (Findclosest) {
			timeUpdate -= Time.deltaTime;
			// The search repeats every 0.4 s, but the timer only resets when at least one Heli
			// exists, so with none it searches every frame.
			if (timeUpdate < 0f) {
				target = GameObject.FindGameObjectsWithTag ("Heli");


				GameObject closest = null;
				float distance = Mathf.Infinity;
				Vector3 position = transform.position;
				foreach (GameObject go in target) {
					Vector3 diff = go.transform.position - position;
					float curDistance = diff.sqrMagnitude;
					if (curDistance < distance) {
						closest = go;
						distance = curDistance;

					}
					myTarget = closest.transform;
					timeUpdate = 0.4f;

				}
			}
		}
			if (FollowParent) {
			myTarget = FollowT;
		}

			if (myTarget) {
			float speed1 = myTarget.eulerAngles.y;

			Quaternion rotation = Quaternion.Euler (0, speed1, 0);

			if (turn) {

				Vector3 targetPostition = rotation * Vector3.forward;
				targetPostition.y = 90f;
				transform.position = new Vector3 (myTarget.position.x, 0.9f, myTarget.position.z);
				Quaternion rotation1 = Quaternion.LookRotation (targetPostition);
				transform.rotation = rotation1;
			}

			if (dontturn) {

				// Vector3.zero times any rotation is zero, so this look direction is always
				// straight up, ignoring the target's heading.
				Vector3 targetPostition = rotation * Vector3.zero;
				targetPostition.y = 90f;
				transform.position = new Vector3 (myTarget.position.x, 0.9f, myTarget.position.z);
				Quaternion rotation1 = Quaternion.LookRotation (targetPostition);
				transform.rotation = rotation1;
			
			}

      
		} else {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider other){

		Collider name = (Collider)other.GetComponent (typeof(Collider));
		if (name.tag == "DeleteShaddow") {

			Destroy (gameObject);

		}



	}


}
