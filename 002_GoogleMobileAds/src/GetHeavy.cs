/*
 * Makes a rigidbody heavier while it stays inside an EXPLODE trigger and enables its MoveVehicle
 * component the first time it enters a SkyRescue trigger. Timer3 steps MoveVehicle.SpeedHigh from
 * -0.8 up to 0 in five 0.2 s steps.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GetHeavy : MonoBehaviour {

	private float newmass;
	public float Orginalmass;

	public bool DriveStop;

    public float times;

    bool onoff = false;
    bool onoff2 = false;

    // Use this for initialization
    void Start () {
		times = 0;
		newmass = GetComponent<Rigidbody>().mass;
		Orginalmass = newmass;
        onoff = true;
        onoff2 = true;
	}

	void OnTriggerStay(Collider other){



        if (other.tag == "EXPLODE")
        {

            times += Time.deltaTime;


            // times is shared across all EXPLODE triggers, so two overlapping ones make mass gain
            // 0.02 about every 0.25 s instead of 0.5 s.
            if (times > 0.5f)
            {
                newmass += 0.02f;
                GetComponent<Rigidbody>().mass = newmass;
                times = 0;

            }
        }
    }

    	void OnTriggerEnter(Collider other) {

		Collider name = (Collider)other.GetComponent (typeof(Collider));




        if (name.tag == "SkyRescue" && onoff2)
        {
            GetComponent<MoveVehicle>().enabled = true;
           
            onoff2 = false;
        }
    }

    	void OnTriggerExit(Collider other) {

		Collider name = (Collider)other.GetComponent (typeof(Collider));




        	

			// Only newmass is reset; Rigidbody.mass keeps its value until the next EXPLODE tick
			// writes Orginalmass plus 0.02.
			if (name.tag == "Boundry2") {

				newmass = Orginalmass;
			}
    }

    IEnumerator Timer3()
    {
        onoff = false;
        yield return new WaitForSeconds(0.2f);
        GetComponent<MoveVehicle>().SpeedHigh = -0.8f;
        yield return new WaitForSeconds(0.2f);
        GetComponent<MoveVehicle>().SpeedHigh = -0.6f;
        yield return new WaitForSeconds(0.2f);
        GetComponent<MoveVehicle>().SpeedHigh = -0.4f;
        yield return new WaitForSeconds(0.2f);
        GetComponent<MoveVehicle>().SpeedHigh = -0.2f;
        yield return new WaitForSeconds(0.2f);
        GetComponent<MoveVehicle>().SpeedHigh = 0f;
        

    }

}
