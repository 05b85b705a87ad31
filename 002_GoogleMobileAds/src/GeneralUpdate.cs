/*
 * Shows a one-off message from a general when a SkySpecialforces object enters this trigger zone.
 * Start loads Loyaltycount from PlayerPrefs and finds the GenText label and the GenralDropDown
 * panel, whose Animator plays GenPopDown to show the message and GenPopDown2 six seconds later to
 * hide it. Which message appears depends on the level flags set on the zone, and the zone destroys
 * itself 7 s after the first entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GeneralUpdate : MonoBehaviour {

	Animator anim;
	/// <summary>
	/// Assigned in Start by GameObject.Find, so any inspector values are replaced.
	/// </summary>
	public GameObject GeneralText;
	public GameObject GeneralPopDown;

	/// <summary>
	/// Trigger1 starts true in Start and goes false on the first SkySpecialforces entry, blocking
	/// every later one.
	/// </summary>
	bool Trigger1;
	bool Trigger2;

	/// <summary>
	/// Level flags pick the message; they are checked in order, so if several are set the last
	/// one's text stays on the label.
	/// </summary>
	public bool MainlevelA;
	public bool MainlevelB;
	public bool MainlevelC;
	public bool MainlevelD;

	public bool level1A;
	public bool level1B;
	public bool level2A;
	public bool level2B;
	public bool level3A;
	public bool level3B;
	public bool level4A;
	public bool level4B;

	public bool level12A;
	public bool level12B;
	public bool level12C;

	/// <summary>
	/// Read from PlayerPrefs in Start; 0 if the key was never saved.
	/// </summary>
	public float Loyaltycount;


	// Use this for initialization
	void Start () {
		Loyaltycount = PlayerPrefs.GetFloat ("Loyaltycount");
		GeneralText = GameObject.Find ("GenText");
		GeneralPopDown = GameObject.Find ("GenralDropDown");
		Trigger1 = true; 
		// Start must find GenralDropDown with an Animator, or every later anim.Play throws.
		anim = GeneralPopDown.GetComponent<Animator> ();





	}

	/// <summary>
	/// A non-SkySpecialforces entry skips the guard and matches no branch, so it does nothing and
	/// leaves Trigger1 set.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		// Tags belong to the GameObject, so this is the same tag as other's.
		Collider name = (Collider)other.GetComponent (typeof(Collider));


		if(name.tag == "SkySpecialforces"){
            // Only the first entry plays: Minimize waits 6 s and runs on this object, so a later
            // entry's hide would be stopped when the zone goes at 7 s.
            if (Trigger1 == false) { return; }
            Trigger1 = false;
            Destroy(gameObject, 7f);
        }



			// Each branch plays the drop-down animation, sets the text and queues the hide.
			if (MainlevelA) {

				if (name.tag == "SkySpecialforces") {


					anim.Play ("GenPopDown");
               	
					string str = "Follow The River General";


					GeneralText.GetComponent<Text> ().text = str;
					    StartCoroutine(Minimize());
                    Trigger1 = false;
					}



				}


            if (MainlevelB)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

                    string str = "Ok Use Airstrike on Limo";


			GeneralText.GetComponent<Text> ().text = str;
					

                    StartCoroutine(Minimize());

                }



            }





            if (level1A)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

                    string str = "Take out this house";


                    GeneralText.GetComponent<Text>().text = str;


                    StartCoroutine(Minimize());
                   
                }



            }


            if (level1B)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

                    string str = "Well done";


                    GeneralText.GetComponent<Text>().text = str;


                    StartCoroutine(Minimize());
                }



            }


            if (level2A)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

                    string str = "Nice job";

                    GeneralText.GetComponent<Text>().text = str;
                    StartCoroutine(Minimize());

                }



            }

            if (level2B)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

                    string str = "Great!";

                    GeneralText.GetComponent<Text>().text = str;
                    StartCoroutine(Minimize());
                }



            }


            if (level3A)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

                    string str = "Great!";

                    GeneralText.GetComponent<Text>().text = str;
                    StartCoroutine(Minimize());
                }



            }


            if (level3B)
            {

                if (name.tag == "SkySpecialforces")
                {


                    anim.Play("GenPopDown");

					string str = "Need to be an EF3 to totaly destroy a Fuel Station";

                    GeneralText.GetComponent<Text>().text = str;
                    StartCoroutine(Minimize());
                }



            }

			if (level12A)
			{

				if (name.tag == "SkySpecialforces")
				{


					anim.Play("GenPopDown");

					string str = "Welcome to James Town";

					GeneralText.GetComponent<Text>().text = str;
					StartCoroutine(Minimize());
				}



			}

			if (level12B)
			{

				if (name.tag == "SkySpecialforces")
				{


					anim.Play("GenPopDown");

					string str = "Welcome to Clarence";

					GeneralText.GetComponent<Text>().text = str;
					StartCoroutine(Minimize());
				}



			}

			if (level12C)
			{

				if (name.tag == "SkySpecialforces")
				{


					anim.Play("GenPopDown");

					string str = "Welcome to the middle of nowhere";

					GeneralText.GetComponent<Text>().text = str;
					StartCoroutine(Minimize());
				}



			}






    
    }


	/// <summary>
	/// Hides the general 6 s after the message appears; each zone queues its own call.
	/// </summary>
	IEnumerator Minimize()
	{
        
        // WaitForSeconds counts scaled time, so the six seconds stretch if Time.timeScale is
        // lowered.
        yield return new WaitForSeconds(6);
        anim.Play("GenPopDown2");
        
    }

    /// <summary>
    /// Same 6 s delay and hide animation as Minimize.
    /// </summary>
    IEnumerator Minimize2()
    {
      
            yield return new WaitForSeconds(6);
            anim.Play("GenPopDown2");
    }
}
