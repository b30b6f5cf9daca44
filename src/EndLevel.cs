using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the end level trigger; times the run, and on reaching it saves best time, map count and
/// completion under keys prefixed with the scene name.
/// </summary>
public class EndLevel : MonoBehaviour 
{
	// Reference to audio Objects
	public AudioSource AudioSource;
	public AudioClip TeleportSound;
	public AudioClip SparksSound;
	public AudioClip ButtonPress;
	
	// Reference to Canvases
	public Canvas EndLevelMenu;
	public Canvas Controls;

	// Reference to Buttons
	public Button RestartButton;
	public Button NextLevelButton;
	public Button QuitButton;

	// Reference to text on canvas
	public Text TimerText;
	
	// Variables for Timer
	private float PlayTime;
	private int PlayTimeInt;
	private int minTime;
	private int secTime;
	private string minTimeStr;
	private string secTimeStr;
	
	// Reference to Maps Array
	public GameObject MapMenu;
	// Counting number of maps collected
	public int MapsCollected;
	// Variable storing current string value
	private string MapsCollectedStr;
	// Referece to maps text on canvas
	public Text MapsCollectedText;

	// Reference to AdMob gameobject
	private GameObject AdMobObject;


	// Use this for initialization
	void Start ()
	{	
		// Makes sure end level canvas is not enabled
		EndLevelMenu.enabled = false;

		// Audio source settings
		AudioSource.loop = true;
		AudioSource.volume = 0.5f;
		AudioSource.clip = SparksSound;
		// The sparks loop plays until the player reaches the trigger, which switches the same
		// source to the one-shot teleport sound.
		AudioSource.Play();

		// Find AdMob gameObject in current scene
		AdMobObject = GameObject.Find("AdMob");
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Start timer when scene loads
		PlayTime += Time.deltaTime;
	}


	// Function fired when inside end level trigger collider
	void OnTriggerEnter (Collider other)
	{
		// Check only if collider tag is Player
		if (other.gameObject.tag == "Player")
		{
			// Stop loop sound of sparks
			AudioSource.loop = false;
			// Play teleport sound
			AudioSource.volume = 1.0f;
			AudioSource.clip = TeleportSound;
			AudioSource.Play();

			// Show interstitial AdMob ad
			AdMobObject.GetComponent<AdMobScript>().ShowInterstitial();

			// Enable End Level canvas
			EndLevelMenu.enabled = true;
			
			// Disable controls canvas
			Controls.enabled = false;
			
			// Stop timer
			TimerStoped();
			
			// Disable Maps canvas
			MapMenu.SetActive(false);
			
			// Print maps count after unit load
			MapsCountPrint();

			// Mark current level as completed
			PlayerPrefs.SetInt(Application.loadedLevelName+"Completed",1);
			// The completion flag "<scene>Completed" is what MainMenu reads to unlock the next
			// level card.
			PlayerPrefs.Save();

			// Pause
			Time.timeScale = 0;
		} 
	}


	// Function handling restart button press
	public void RestartButtonPress()
	{
		// Resume time
		Time.timeScale = 1;
			
		// Play button press sound effect
		ButtonPressSound();
		
		// Restart interstitial
		AdMobObject.GetComponent<AdMobScript>().DestroyInterstitial();
		// The interstitial was shown on entering the trigger, so a fresh one is requested before
		// leaving the scene.
		AdMobObject.GetComponent<AdMobScript>().RequestInterstitial();
		
		// Reload this unit and make sure all scripts are properly restarted
		Application.LoadLevel(Application.loadedLevel);
	}


	// Function handling next level button press
	public void NextLevelButtonPress()
	{
		// Resume time
		Time.timeScale = 1;
		
		// Play button press sound effect
		ButtonPressSound();
		
		// Restart interstitial
		AdMobObject.GetComponent<AdMobScript>().DestroyInterstitial();
		// Relies on build order: the next level must follow this one in the build settings, and
		// the last level has no next index.
		AdMobObject.GetComponent<AdMobScript>().RequestInterstitial();
		
		// Open next level
		Application.LoadLevel(Application.loadedLevel + 1);
	}


	// Function handling quit button pressed
	public void QuitButtonPress()
	{
		// Resume time
		Time.timeScale = 1;
			
		// Play button press sound effect
		ButtonPressSound();

		// Restart interstitial
		AdMobObject.GetComponent<AdMobScript>().DestroyInterstitial();
		AdMobObject.GetComponent<AdMobScript>().RequestInterstitial();

		// Load main menu
		Application.LoadLevel("MainMenu");
	}


	// Function playing button press sound effect
	void ButtonPressSound()
	{
		AudioSource.clip = ButtonPress;
		AudioSource.Play();
	}

	
	/// <summary>
	/// Saves the best time in whole seconds and shows this run as mm:ss; for example 135.7 s
	/// becomes 135, shown as 02:15.
	/// </summary>
	void TimerStoped()
	{
		//Assign float time to integer PlayTimeInt
		PlayTimeInt = (int)PlayTime;

		// If player doesn't have saved best timer first time set in or current time is less than stored best time -> save current time level as best time
		if (!PlayerPrefs.HasKey(Application.loadedLevelName+"BestTime") || PlayTimeInt < PlayerPrefs.GetInt(Application.loadedLevelName+"BestTime"))
		{
			// Stored in truncated seconds, so a run of 59.9 s counts as 59.
			PlayerPrefs.SetInt(Application.loadedLevelName+"BestTime", PlayTimeInt);
		}
		
		// While number of seconds is higher than 60
		while (PlayTimeInt >= 60)
		{
			// substract 60 from seconds and increase minutes by 1
			PlayTimeInt = PlayTimeInt - 60;
			// minTime is a field never reset, so this relies on the method running once per scene
			// load.
			minTime ++;
		}
		
		// Assign seconds
		secTime = PlayTimeInt;
		
		// If minutes is more than 60 then set it to 59 and embed it on seconds as well
		if (minTime >= 60)
		{
			// Display caps at 59:59; the stored best time is not capped.
			minTime = 59;
			secTime = 59;
		}
		
		// Convert int to string format
		minTimeStr = minTime.ToString();
		secTimeStr = secTime.ToString();
		
		// If minutes is less than 10 then add "0" in front
		if (minTime <= 9)
		{
			minTimeStr = "0" + minTimeStr;
		}
		
		// If Sonds less thena 10 then add "0" in front
		if(secTime <= 9)
		{
			secTimeStr = "0" + secTimeStr;
		}
		
		// Print time in recognizable format
		TimerText.text = minTimeStr + ":" + secTimeStr;	
	}
	
	void MapsCountPrint()
	{
		// Convert int to string format
		MapsCollectedStr = MapsCollected.ToString();
		
		// Print map number in recognizable format
		MapsCollectedText.text = MapsCollectedStr + "/4";	

		// If map count is bigger than stored record in playerpref the store that number
		if (MapsCollected > PlayerPrefs.GetInt(Application.loadedLevelName+"MapsCollected") || !PlayerPrefs.HasKey(Application.loadedLevelName+"MapsCollected"))
		{
			// The record only goes up, so a later run with fewer maps leaves the saved count
			// unchanged.
			PlayerPrefs.SetInt(Application.loadedLevelName+"MapsCollected", MapsCollected);
		}
	}
}
