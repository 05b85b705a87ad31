/*
 * Deactivates its own GameObject settime seconds after Start, using a one-shot coroutine; Update
 * does nothing.
 */
using UnityEngine;
using System.Collections;

public class desable : MonoBehaviour {
    public float settime;
    
// Use this for initialization
void Start () {
		StartCoroutine(Timer());
}

void Update () {

}

IEnumerator Timer()
    {

yield return new WaitForSeconds(settime);
  
        gameObject.SetActive(false);

    }


}
