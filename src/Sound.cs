using UnityEngine;

/// <summary>
/// Stores the sound setting as "Sound" = 1 or 0 and applies it through AudioListener.pause, which
/// mutes every source at once.
/// </summary>
public class Sound : MonoBehaviour 
{
	// Referebce to gameobjects
	public GameObject SoundOnButton;
	public GameObject SoundOffButton;

	// Use this for initialization
	void Start () 
	{
		// Create Sound playerpref if it doesn't exist already
		if(!PlayerPrefs.HasKey("Sound"))
		{
			// Sound defaults to on the first time the game starts.
			PlayerPrefs.SetInt("Sound",1);
		}
		
		// First refresh check if sound is ON then enable sound
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundON();
		}
		 
		 // Second refresh check if sound is OFF then disable sound
		if (PlayerPrefs.GetInt("Sound") == 0)
		{ 	 
			SoundOff();
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	// Function to enable audio listener and set gui control
	public void SoundON()
	{
		AudioListener.pause = false;
		SoundOffButton.SetActive(false);
		SoundOnButton.SetActive(true);
	
		PlayerPrefs.SetInt("Sound",1);
		PlayerPrefs.Save();

	}

	// Function to disable AudioListeneer and set GUI controlls
	public void SoundOff()
	{
		AudioListener.pause = true;
		SoundOffButton.SetActive(true);
		SoundOnButton.SetActive(false);

		PlayerPrefs.SetInt("Sound",0);
		PlayerPrefs.Save();
	}
}
