/*
 * Erases all saved PlayerPrefs data every frame while this component is enabled.
 */
using UnityEngine;

#pragma warning disable 219, 114
[System.Serializable]
public class DeleteAllPrefs : MonoBehaviour {
	public string Attention = string.Empty;
	public virtual void Update() {
		PlayerPrefs.DeleteAll();
	}
}
