/*
 * Fades this object to transparent over FadeTime seconds after it first touches a SeaSurface
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {



	public float FadeTime = 22;

	bool onoff = true;

	void OnTriggerEnter (Collider other){
	
		if(other.tag == "SeaSurface" && onoff){
		

			
			onoff = false;
			StartCoroutine(FadeTo(0.0f, FadeTime));

		}






	}

	IEnumerator FadeTo(float aValue, float aTime)
	{
		float alpha = transform.gameObject.transform.GetComponent<Renderer>().material.color.a;

		// t grows by deltaTime/aTime each frame, so FadeTime 22 takes about 22 s; the colour is
		// also reset to white.
		for (float t = 0f; t < 1; t += Time.deltaTime/aTime)
		{
			Color newColor = new Color(1f,1f,1f, Mathf.Lerp(alpha,aValue,t));
			transform.transform.GetComponent<Renderer>().material.color = newColor;
			yield return null;
		}
	}


}
