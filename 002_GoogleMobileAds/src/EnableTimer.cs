/*
 * Awake hides four objects and shows Disableomething. A coroutine then reveals the four one by one
 * after successive delays and finally hides Disableomething.
 */
using UnityEngine;
using System.Collections;

public class EnableTimer : MonoBehaviour {

	public GameObject enablesomething1, enablesomething2, enablesomething3, enablesomething4, Disableomething;

	public float timerEN1;
	public float timerEN2;
	public float timerEN3;
	public float timerEN4;

	void Awake () {

	enablesomething1.SetActive(false);
	enablesomething2.SetActive(false);
	enablesomething3.SetActive(false);
	enablesomething4.SetActive(false);
	Disableomething.SetActive(true);
	

	StartCoroutine(Timer());

	}
	
	IEnumerator Timer()
	{

	yield return new WaitForSeconds(timerEN1);

	enablesomething1.SetActive(true);

	yield return new WaitForSeconds(timerEN2);

	enablesomething2.SetActive(true);

	yield return new WaitForSeconds(timerEN3);

	enablesomething3.SetActive(true);

	yield return new WaitForSeconds(timerEN4);

	enablesomething4.SetActive(true);

	// Two more timerEN4 waits follow, so with timerEN4 = 2, Disableomething is hidden 4 s after
	// enablesomething4 appears.
	yield return new WaitForSeconds(timerEN4);
	yield return new WaitForSeconds(timerEN4);
	Disableomething.SetActive(false);	

	
	}
	
}
