/*
 * Switches among three camera and canvas pairs. Start and TopView show pair 1, SideView shows pair
 * 2, and CamRotate shows pair 3. Each method sets all six objects, so exactly one pair stays
 * active whatever was shown before.
 */
using UnityEngine;

public class EnableDissable : MonoBehaviour {

    public GameObject Cam1, Cam2, Cam3, Cav1, Cav2, Cav3;

    void Start () {
        Cam1.SetActive(true);
        Cav1.SetActive(true);
    
        Cam2.SetActive(false);
        Cav2.SetActive(false);
    
        Cam3.SetActive(false);
        Cav3.SetActive(false);
    }

    void Update () {
	}

	public void TopView () {
    
	Cam1.SetActive(true);
	Cam2.SetActive(false);
	Cav1.SetActive(true);
	Cav2.SetActive(false);
    Cam3.SetActive(false);
	Cav3.SetActive(false);
	}

	public void SideView () {
    
	Cam1.SetActive(false);
	Cam2.SetActive(true);
	Cav1.SetActive(false);
	Cav2.SetActive(true);
    Cam3.SetActive(false);
	Cav3.SetActive(false);
	}

	public void CamRotate () {
	Cam1.SetActive(false);
	Cam2.SetActive(false);
	Cav1.SetActive(false);
	Cav2.SetActive(false);
    Cam3.SetActive(true);
	Cav3.SetActive(true);
	}
    
}
