/*
 * Repeatedly pushes rigidbodies near this object outward with an explosion force.
 */
using UnityEngine;

public class FORCEcolin : MonoBehaviour {

	public float times;
	public float radius = 2f;
	public float power = 2f;




	void FixedUpdate ()
	{
	
		times += Time.deltaTime;
		// A physics step longer than 0.01 s fires every time, since times resets to zero after
		// each push.
		if (times > 0.01f) {
			

			Vector3 explosionPos = transform.position;

			Collider[] colliders = Physics.OverlapSphere (explosionPos, radius);
			foreach (Collider hit in colliders) {
				Rigidbody rb = hit.GetComponent<Rigidbody> ();
			
				if (rb != null)
					rb.AddExplosionForce (power, explosionPos, radius, -1f);



			}
			times = 0f;

		}

	}
}
