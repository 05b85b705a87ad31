/*
 * Destroys the object two seconds after Start. Each collision spawns Explosion at its pose and,
 * two seconds later, makes its collider a trigger.
 */
using UnityEngine;
using System.Collections;

public class AAbullets : MonoBehaviour {
    public GameObject Explosion;

   	void Start () {
	     Destroy(gameObject, 2.0f);
	}
	
    void Update () {
	
	}

    void OnCollisionEnter (Collision other) {
		  StartCoroutine ("timer");
		 Instantiate(Explosion,transform.position, transform.rotation);
	}
	
	IEnumerator timer()
	{
		
		yield return new WaitForSeconds (2f);
        GetComponent<Collider>().isTrigger = true;
		Destroy(this.gameObject, 2.0f);
		
		
	}
}
