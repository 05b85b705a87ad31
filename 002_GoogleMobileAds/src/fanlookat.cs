/*
 * Turns toward an object found by name at Start, yawing only, while anything tagged
 * SkySpecialforces is inside its trigger.
 */
using UnityEngine;

public class fanlookat : MonoBehaviour {
    public GameObject myTarget;
    public Transform myTargetrans;


    private bool lookat;
// Use this for initialization
void Start () {
    myTarget = GameObject.Find("Collider4(Far)");
    myTargetrans = myTarget.transform;
}

void FixedUpdate () {
    if (lookat) {

        Vector3 targetDirection = myTargetrans.position - transform.position;
        // Zeroing height keeps the turn in the horizontal plane.
        targetDirection.y = 0;
        Quaternion tarRotation = Quaternion.LookRotation(targetDirection);
        transform.rotation = Quaternion.Lerp(transform.rotation, tarRotation, Time.deltaTime * 0.3f);

    }
}

void OnTriggerEnter(Collider other)
{
    if(other.tag == "SkySpecialforces")
    {
        lookat = true;
    }
    

}
void OnTriggerExit(Collider other)
{
    if (other.tag == "SkySpecialforces")
    {
        // Any such object leaving clears the flag, even if another is still inside.
        lookat = false;
    }
    

}


}
