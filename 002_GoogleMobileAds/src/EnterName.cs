using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Keeps the name typed into Playername35 in PlayerPrefs under "Player name" and shows it as the
/// field's placeholder text.
/// </summary>
public class EnterName : MonoBehaviour
{
	string usernameNew;
	string username2;
	string username3;
	public string Mainname;
	private string Blank = string.Empty;
	private string username = "Enter Name";
	private GameObject Playername;
	private GameObject Playername1;
	private GameObject Playername5;
	private GameObject Playername33;
	public InputField Playername35;
	private int lenthOfField = 20; 
	public LayerMask Maskedlayers;
	private Ray ray;
	private RaycastHit hit;
	// Use this for initialization




	void Start ()
	{
		Time.timeScale = 1;
		username2 = PlayerPrefs.GetString ("Player name");


		//Saving the name from the Inputfield with a callback listener via a Lambda(=>)
		Playername35.onEndEdit.AddListener ((a) => {
			ValueChangeCheck ();
		});



	}
	
	// Update is called once per frame


	void Update ()
	{
		// username2 is read only once in Start, so "NameStay" is rewritten every frame while it
		// differs from the latest stored name.
		if (username2 != username) {
			PlayerPrefs.SetString ("NameStay", username2); 

		}

		PlayerPrefs.GetString ("Player name");
		username = PlayerPrefs.GetString ("Player name");


		Playername1 = GameObject.Find ("Placeholder");
		// The placeholder is looked up by name every frame; without an object named "Placeholder"
		// this throws.
		Playername1.GetComponent<Text> ().text = username;


		if (username == Blank) {  //Checking in case of an empty value
			Playername1 = GameObject.Find ("Placeholder");
			Playername1.GetComponent<Text> ().text = "Enter Name";
		}
	}


	public void ValueChangeCheck ()
	{
	
		
		
		
		
		Playername = GameObject.Find ("PlayerName");
		// Reads the text of the object named "PlayerName" rather than the InputField, and saves it
		// under two keys.
		username = Playername.GetComponent<Text> ().text; // Getting target finding objct named "PlayerName" and getting component text.
		PlayerPrefs.SetString ("Player name", username); //Save settings for next time player loads
		PlayerPrefs.SetString ("Winner", username); //Save settings for next time player loads

	}
}
