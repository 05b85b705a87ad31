/*
 * Each frame, a press of Escape loads the MenuTA scene through the older Application.LoadLevel
 * call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
public class ExitGame:MonoBehaviour
{
	void Start()
		{




		}
	void Update ()
		{

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MenuTA");
		}
    
	
	}
}
