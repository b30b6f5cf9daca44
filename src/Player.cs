using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds whether the key is picked up and runs the in-game pause menu; also records the current
/// scene as the last played level for the menu background.
/// </summary>
public class Player : MonoBehaviour 
{
	// Checking variable valid for all players
	public bool KeyPickedUp;

	// Reference to Canvases
	public Canvas Menu;
	public Canvas SoundButton;
	public Canvas Controls;

	// Reference to Buttons
	public Button ContinueButton;
	public Button QuitButton;

	// Reference to sound objects
	public AudioClip ButtonPress;
	public AudioClip TeleportSound;
	public AudioSource PlayerAudioSource;
	public AudioSource TeleportAudioSource;

	// Reference to End level canvas
	public Canvas EndLevelMenu;

	// Reference to maps array
	public GameObject MapMenu;
	public Canvas Maps;
	public Button MapButton;

	// AdMob object variables
	private GameObject AdMobObject;


	// Function fired on current scene start
	void Start () 
	{
		// Disable canvases not used on start
		Menu.enabled = false;
		SoundButton.enabled = false;

		//Reset gameobject maps array
		MapMenu.SetActive(true);
		Maps.enabled = false;

		// store last play level
		PlayerPrefs.SetString("LastLoadedLevel", Application.loadedLevelName);
		// Saved straight away so the main menu shows this level's background even if the level is
		// not finished.
		PlayerPrefs.Save();

		// Play teleport sound
		TeleportAudioSource.clip = TeleportSound;
		TeleportAudioSource.Play();

		// Find AdMob object in current scene
		AdMobObject = GameObject.Find("AdMob");
		// Banner stays hidden during play and shows only while paused.
		AdMobObject.GetComponent<AdMobScript>().HideAdMobBanner();
	}

	
	// Function fired each frame
	void Update () 
	{		
		// Function to refresh during in game pause menu
		MenuActivate();
	}
	
	
	// Fumction for making pause menu work
	void MenuActivate()
	{
		//In case pressing escape while game is still pause
		if (Input.GetKeyDown (KeyCode.Escape) && Menu.enabled == false && EndLevelMenu.isActiveAndEnabled == false)
		{
			//Show AdMob banner
			AdMobObject.GetComponent<AdMobScript>().ShowAdMobBanner();

			// Play button press sound effect
			ButtonPressSound();

			//Enable pause menu
			Menu.enabled = true;
			//Enable sound button
			SoundButton.enabled = true;
			//Disable controls canvas
			Controls.enabled = false;
			//Disable maps canvas
			MapMenu.SetActive(false);
			//Make game as is it stoped
			Time.timeScale = 0;
		} 
	}
	
	
	// Continue button functionality
	public void ContinueButtonPress()
	{
		// Hide AdMob banner
		AdMobObject.GetComponent<AdMobScript>().HideAdMobBanner();

		// Play button press sound effect
		ButtonPressSound();

		// Disable menu
		Menu.enabled = false;
		// Disable sound button
		SoundButton.enabled = false;
		// Enable controls canvas
		Controls.enabled = true;
		// Enable maps canvas
		MapMenu.SetActive(true);
		// Resume game
		Time.timeScale = 1;

	}
	
	// Quit button functionality
	public void QuitButtonPress()
	{
		// Play button press sound effect
		ButtonPressSound();

		// Make sure time is back on
		Time.timeScale = 1;


		// Scene change without replacing the interstitial, unlike the end level buttons.
		Application.LoadLevel("MainMenu");

	}


	// Map button function
	public void MapButtonPress()
	{
		// Play button press sound effect
		ButtonPressSound();

		// Enable or disable map canvas
		if (Maps.isActiveAndEnabled == true)
		{
			// Maps.isActiveAndEnabled is false while MapMenu is inactive, so the toggle sets
			// enabled to true even when the maps are not visible.
			Maps.enabled = false;
		}
		else
		{
			Maps.enabled= true;
		}
	}


	// Method for playing button press sound effect
	void ButtonPressSound()
	{
		// Initialize button press sound
		PlayerAudioSource.clip = ButtonPress;
		PlayerAudioSource.Play();
	}
}
