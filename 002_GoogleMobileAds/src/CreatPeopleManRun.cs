/*
 * Spawns a person prefab when triggers touch this object. A Bomb or Nuke tag spawns a random
 * People entry here. A collider named AAA spawns a random RandomPeople entry, here if building is
 * set or at SPAW if truck is set. off2 and off3 are one-shot latches. Clear reopens both 18 s
 * after a Bomb or Nuke spawn, so AAA spawns repeat only after one of those.
 */
using UnityEngine;
using System.Collections;

public class CreatPeopleManRun : MonoBehaviour {

    private bool off2, off3;
    public bool building;
    public bool truck;
    public GameObject[ ] People;
    public GameObject SPAW;
    public GameObject[] RandomPeople;
	// Use this for initialization
	void Start () {
        off2 = true;
        off3 = true;

	}


    public void OnTriggerEnter(Collider other2)
    {

        if (other2.gameObject.tag == "Bomb" && off2 == true)
        {
            // Rotating up onto up gives the identity rotation, so spawned people stand upright
            // whatever this object's rotation is.
            var quaternion = Quaternion.FromToRotation(Vector3.up, Vector3.up);
            Instantiate(People[Random.Range(0, People.Length)], gameObject.transform.position, quaternion);
            off2 = false;
            StartCoroutine(Clear());
        }

        if (other2.gameObject.tag == "Nuke" && off2 == true)
        {
            var quaternion = Quaternion.FromToRotation(Vector3.up, Vector3.up);
            Instantiate(People[Random.Range(0, People.Length)], gameObject.transform.position, quaternion);
            off2 = false;
            StartCoroutine(Clear());
        }

        if (off3 == true && building == true && other2.gameObject.name == "AAA")
        {
            var quaternion = Quaternion.FromToRotation(Vector3.up, Vector3.up);
            Instantiate(RandomPeople[Random.Range(0, RandomPeople.Length)], gameObject.transform.position, quaternion);
            off3 = false;
        }
        // off3 is already false if the building branch just ran, so with both flags set only one
        // person spawns.
        if (off3 == true && truck == true && other2.gameObject.name == "AAA")
        {
            var quaternion = Quaternion.FromToRotation(Vector3.up, Vector3.up);
            Instantiate(RandomPeople[Random.Range(0, RandomPeople.Length)], SPAW.transform.position, quaternion);
            off3 = false;
        }

    }


    IEnumerator Clear()
    {
        yield return new WaitForSeconds(18f);
        off2 = true;
        off3 = true;
    }

    

   
}
