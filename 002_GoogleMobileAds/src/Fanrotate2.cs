/*
 * A lighter set of spin modes: tank spins about forward at turnspeed, TitanicBack rises and rolls,
 * turbine drifts down and right while speeding up, and Building tumbles around a random axis.
 */
using UnityEngine;

public class Fanrotate2 : MonoBehaviour {
	public bool tank;

	public bool TitanicBack;
	public bool turbine;
	public bool Building;

	public float turnspeed;
    public float BuildingTurn;

	Vector3 randomDirection;
	bool DirectionSet = true;
	public float SinkSpeed1 = 0.0001f;
    // Use this for initialization
    void Start () {
		randomDirection = new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), Random.Range (-1f, 1f));

	}
	
	void FixedUpdate () {
		if (TitanicBack) {

			turnspeed += 0.01f;

			transform.Translate (Vector3.up * Time.deltaTime * SinkSpeed1);
			transform.Rotate (Vector3.back, turnspeed * Time.deltaTime);
		}

		if (tank) {
			transform.Rotate (Vector3.forward, turnspeed * Time.deltaTime);
		}
		// Both spin and drift speed grow each step, so the object accelerates as it sinks.
		if (turbine) {

			turnspeed += 0.003f;
			SinkSpeed1 += 0.00028f;
			transform.Translate (Vector3.down * Time.deltaTime * SinkSpeed1);
			transform.Translate (Vector3.right * Time.deltaTime * SinkSpeed1);
			transform.Rotate (Vector3.back , turnspeed * Time.deltaTime);

		}
		if (Building) {
			transform.Rotate(randomDirection , Random.Range  (0f, BuildingTurn )* Time.deltaTime     );




		}

	}

	/// <summary>
	/// Only tank objects respond, rotating at 0.5 degrees per second in either direction.
	/// </summary>
	public void TurnCamL() {
		if (tank) {
			turnspeed = -0.5f;
		}
	}

	public void TurnCamR() {
		if (tank) {
			turnspeed = 0.5f;
		}
	}
}
