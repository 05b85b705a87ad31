using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The big popup on "DesplayTextBIG". Countdown calls one method as the storm reaches each stage,
/// and each shows that stage in the object's Text.
/// </summary>
public class TextPopUpBig : MonoBehaviour {

	public void EF3 () {
		GetComponent<Text> ().text = "EF3";
	}

	public void EF4 () {
		GetComponent<Text> ().text = "EF4";
	}

	public void EF5 () {
		GetComponent<Text> ().text = "EF5";
	}
}
