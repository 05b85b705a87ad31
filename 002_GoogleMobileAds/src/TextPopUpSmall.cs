using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small popup on "DesplayTextSMALL". Countdown calls MISSIONcomplete once the level's goals
/// are all met.
/// </summary>
public class TextPopUpSmall : MonoBehaviour {

	public void MISSIONcomplete () {
		GetComponent<Text> ().text = "Mission Complete";
	}
}
