using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu: picks the background from the last played level, unlocks level cards and shows best
/// times and map counts from PlayerPrefs.
/// </summary>
public class MainMenu : MonoBehaviour 
{
	// Reference to background images
	public GameObject Hotel;
	public GameObject Egypt;
	public GameObject Castle;

	// Reference to canvases
	public Canvas HelpScreen;
	public Canvas SoundButton;
	public Canvas Header;
	public Canvas MainMenuButtons;

	// Reference to buttons
	public Button PlayButton;
	public Button HelpButton;
	public Button QuitButton;

	// Reference to canvases
	public Canvas LevelSelectMenu;

	// Reference to buttons
	public Button Level2Card;
	public Button Level3Card;
	
	// Reference to images
	public Image Level2Closed;
	public Image Level3Closed;

	// Refenrece to text
	public Text Level1TimeText;
	public Text Level2TimeText;
	public Text Level3TimeText;

	// Variables for timer
	private int LevelPlayTime;
	private int minTime;
	private int secTime;
	private string minTimeStr;
	private string secTimeStr;


	// Reference to images
	public Image Level1Map1;
	public Image Level1Map2;
	public Image Level1Map3;
	public Image Level1Map4;
	public Image Level2Map1;
	public Image Level2Map2;
	public Image Level2Map3;
	public Image Level2Map4;
	public Image Level3Map1;
	public Image Level3Map2;
	public Image Level3Map3;
	public Image Level3Map4;

	// Variable counting map pickups
	private int Level1MapsColl;
	private int Level2MapsColl;
	private int Level3MapsColl;


	// Reference to canvases
	public Canvas QuitMenu;

	// Reference to buttons
	public Button QuitYesButton;
	public Button QuitNoButton;

	// Reference to sound objects
	public AudioClip ButtonPress;
	public AudioSource MenuAudioSource;

	// AdMob object
	private GameObject AdMobObject;


	// Use this for initialization
	void Start () 
	{
		// Find AdMob object in current scene
		AdMobObject = GameObject.Find("AdMob");

		// Background and unlocks are read once on start, so values saved during play show only
		// after the menu scene loads again.
		SetMenuBackground();
		QuitMenu.enabled = false;
		HelpScreen.enabled = false;
		LevelSelectMenu.enabled = false;
		LevelsStatusCheck();
		LevelMapsSet();
	}
	
	
	// Update function
	void Update () 
	{
		// Return to main menu when escape is pressed
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape always returns to the base buttons, whichever panel is open.
			InMainMenuPress();
		}
	}


	// Function for play button
	public void PlayButtonPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Disable buttons
		MainMenuButtons.enabled = false;

		// Enable canvas
		LevelSelectMenu.enabled = true;
	}


	// Function for help button
	public void HelpButtonPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Showing help screen and hiding canvas with modules that are not necessary in help screen
		HelpScreen.enabled = true;
		MainMenuButtons.enabled = false;
		Header.enabled = false; 
		SoundButton.enabled = false;
	}


	// Function for exit button
	public void QuitButtonPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Show AdMob ad
		AdMobObject.GetComponent<AdMobScript>().ShowInterstitial();

		// Show canvas with yes/no buttons and hide canvas with main menu buttons
		QuitMenu.enabled = true;
		// The interstitial is shown as the quit dialog opens, and it is replaced only if the
		// player answers no.
		MainMenuButtons.enabled = false;
	}


	// Quit yes button functionality
	public void QuitYesButtonPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Closing app
		Application.Quit();
	}


	// Quit no button functionality
	public void QuitNoButtonPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Hide canvases with quit yes/no menu and show canvas with main menu buttons
		QuitMenu.enabled = false;
		MainMenuButtons.enabled = true;

		// Destroy AdMob ad and request new one
		AdMobObject.GetComponent<AdMobScript>().DestroyInterstitial();
		// Replaces the interstitial shown by QuitButtonPress so the next quit has a loaded ad.
		AdMobObject.GetComponent<AdMobScript>().RequestInterstitial();
	}
	


	// Function for level 1 card
	public void Level1CardPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Hide canvas
		LevelSelectMenu.enabled = false;
		SoundButton.enabled = false;
		Header.enabled = false;

		// Load level 1
		Application.LoadLevel("Level1");
   	}


 	// Function for level 2 card
	public void Level2CardPress()
 	{
		// Play sound effect
		ButtonPressSound();

		// Hide canvas
		LevelSelectMenu.enabled = false;
		SoundButton.enabled = false;
		Header.enabled = false;
		
		// Load level 2
		Application.LoadLevel("Level2");
	}


	// Function for level 3 card
	public void Level3CardPress()
	{
		// Play sound effect
		ButtonPressSound();

		// Hide canvas
		LevelSelectMenu.enabled = false;
		SoundButton.enabled = false;
		Header.enabled = false;
		
		// Load level 3
		Application.LoadLevel("Level3");
   	}
	
	
	// Function for In Main Menu Button
	public void InMainMenuPress()
	{
		// Play sound effect
		ButtonPressSound();
		
		// Hide all canvases except base buttons stuff
		LevelSelectMenu.enabled = false;
		HelpScreen.enabled = false;
		QuitMenu.enabled = false;
		Header.enabled = true;
		SoundButton.enabled = true;
		MainMenuButtons.enabled = true;

	}

	
	// Method for playing button press sound effect
	void ButtonPressSound()
	{
		// Initialize button press sound
		MenuAudioSource.clip = ButtonPress;
		MenuAudioSource.Play();
	}
	

	// Set menu background according to latest loaded level
	void SetMenuBackground()
	{
		// If background variables is not set or is set to Level 1 enable hotel as background
		if(!PlayerPrefs.HasKey("LastLoadedLevel") || PlayerPrefs.GetString("LastLoadedLevel") == "Level1")
		{
			// Level1 is also the default when no level has been played yet.
			Egypt.SetActive(false);
			Castle.SetActive(false);
			Hotel.SetActive(true);
		}
		
		// If background variables is set to Level 2 enable egypt as background
		if(PlayerPrefs.GetString("LastLoadedLevel") == "Level2")
		{
			Hotel.SetActive(false);
			Castle.SetActive(false);
			Egypt.SetActive(true);
		}


		// If background variables is set to Level 3 enable castle as background
		if(PlayerPrefs.GetString("LastLoadedLevel") == "Level3")
		{
			Hotel.SetActive(false);
			Egypt.SetActive(false);
			Castle.SetActive(true);
		}
	}
	
	/// <summary>
	/// Level N+1 unlocks only when "LevelNCompleted" is 1; each completed level shows its best time
	/// as mm:ss, otherwise 00:00.
	/// </summary>
	void LevelsStatusCheck()
	{
		
		// If player stored that level 1 was completed, then make level 2 available 
		if (PlayerPrefs.GetInt ("Level1Completed") == 1)
		{
			//Disable greylock
			Level2Closed.enabled = false;
			//Make level 2 card pressable
			Level2Card.interactable = true;
			
			// Ebmbed level time from level select canvas
			LevelPlayTime = PlayerPrefs.GetInt("Level1BestTime");
			// minTime is a shared field, so it is reset before each level's conversion; without it
			// minutes would carry over between levels.
			minTime = 0;
			
			// While number of seconds is higher than 60
			while (LevelPlayTime >= 60)
			{
				// substract 60 from seconds and increase minutes by 1
				LevelPlayTime = LevelPlayTime - 60;
				minTime ++;
			}
			
			// Assign seconds
			secTime = LevelPlayTime;
			
			// If minutes is more than 60 then set it to 59 and embed it on seconds as well
			if (minTime >= 60)
			{
				// Caps the display at 59:59 for best times of an hour or more, for example 3725 s
				// gives 62 minutes and shows 59:59.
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
			Level1TimeText.text = minTimeStr + ":" + secTimeStr;	
		}

		// If player is creating a game first time then disable level 2
		else
		{
			//Disable button press functionality
			Level2Card.interactable = false;
			//Add greylock
			Level2Closed.enabled = true;
			
			// Set 00:00 in time for level 1
			Level1TimeText.text = "00:00";
		}
		
		
		// If player stored that level 2 was completed, then make level 3 available
		if (PlayerPrefs.GetInt("Level2Completed") == 1)
		{
			//Disable greylock
			Level3Closed.enabled = false;
			//Make level 3 card pressable
			Level3Card.interactable = true;
			
			// Ebmbed level time from level select canvas
			LevelPlayTime = PlayerPrefs.GetInt("Level2BestTime");
			// Reset again so level 1 minutes do not add to level 2.
			minTime = 0;
			
			// While number of seconds is higher than 60
			while (LevelPlayTime >= 60)
			{
				// substract 60 from seconds and increase minutes by 1
				LevelPlayTime = LevelPlayTime - 60;
				minTime ++;
			}
			
			// Assign seconds
			secTime = LevelPlayTime;
			
			// If minutes is more than 60 then set it to 59 and embed it on seconds as well
			if (minTime >= 60)
			{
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
			Level2TimeText.text = minTimeStr + ":" + secTimeStr;	
		}

		// If player is creating a game first time then disable level 3
		else
		{
			//Disable button press functionality
			Level3Card.interactable = false;
			//Add greylock
			Level3Closed.enabled = true;
			
			// Set 00:00 in time for level 2
			Level2TimeText.text = "00:00";
		}
		
		
		// If player stored that level 3 was completed, then show its best time
		if (PlayerPrefs.GetInt("Level3Completed") == 1)
		{
			// Ebmbed level time from level select canvas
			LevelPlayTime = PlayerPrefs.GetInt("Level3BestTime");
			// Reset again so level 2 minutes do not add to level 3.
			minTime = 0;
			
			// While number of seconds is higher than 60
			while (LevelPlayTime >= 60)
			{
				// substract 60 from seconds and increase minutes by 1
				LevelPlayTime = LevelPlayTime - 60;
				minTime ++;
			}
			
			// Assign seconds
			secTime = LevelPlayTime;
			
			// If minutes is more than 60 then set it to 59 and embed it on seconds as well
			if (minTime >= 60)
			{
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
			Level3TimeText.text = minTimeStr + ":" + secTimeStr;	
		}
		
		// If level 3 was not completed yet
		else
		{	
			// Set 00:00 in time for level 3
			Level3TimeText.text = "00:00";
		}
	}

	// method for checking maps number collected in each level and make maps icon available on each level card 
	void LevelMapsSet()
	{
		// A missing key reads as 0, so no map icon is brightened for a level that was never
		// finished.
		Level1MapsColl = PlayerPrefs.GetInt("Level1MapsCollected");
		Level2MapsColl = PlayerPrefs.GetInt("Level2MapsCollected");
		Level3MapsColl = PlayerPrefs.GetInt("Level3MapsCollected");
		
		// Collected First map on first level
		if (Level1MapsColl == 1)
		{
			// Map icons stay at their editor alpha unless brightened here; each count lights that
			// many icons from the first.
			Level1Map1.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Second map on first level
		if (Level1MapsColl == 2)
		{
			Level1Map1.canvasRenderer.SetAlpha(3.0f);
			Level1Map2.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Third map on first level
		if (Level1MapsColl == 3)
		{
			Level1Map1.canvasRenderer.SetAlpha(3.0f);
			Level1Map2.canvasRenderer.SetAlpha(3.0f);
			Level1Map3.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Fourt map on first level
		if (Level1MapsColl == 4)
		{
			// Only counts 1 to 4 match; any other stored value leaves all icons as they are.
			Level1Map1.canvasRenderer.SetAlpha(3.0f);
			Level1Map2.canvasRenderer.SetAlpha(3.0f);
			Level1Map3.canvasRenderer.SetAlpha(3.0f);
			Level1Map4.canvasRenderer.SetAlpha(3.0f);
		}
		
		
		// Collected First map on second level
		if (Level2MapsColl == 1)
		{
			Level2Map1.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Second map on second level
		if (Level2MapsColl == 2)
		{
			Level2Map1.canvasRenderer.SetAlpha(3.0f);
			Level2Map2.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Third map on second level
		if (Level2MapsColl == 3)
		{
			Level2Map1.canvasRenderer.SetAlpha(3.0f);
			Level2Map2.canvasRenderer.SetAlpha(3.0f);
			Level2Map3.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Fourt map on second level
		if (Level2MapsColl == 4)
		{
			Level2Map1.canvasRenderer.SetAlpha(3.0f);
			Level2Map2.canvasRenderer.SetAlpha(3.0f);
			Level2Map3.canvasRenderer.SetAlpha(3.0f);
			Level2Map4.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected First map on third level
		if (Level3MapsColl == 1)
		{
			Level3Map1.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Second map on third level
		if (Level3MapsColl == 2)
		{
			Level3Map1.canvasRenderer.SetAlpha(3.0f);
			Level3Map2.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Third map on third level
		if (Level3MapsColl == 3)
		{
			Level3Map1.canvasRenderer.SetAlpha(3.0f);
			Level3Map2.canvasRenderer.SetAlpha(3.0f);
			Level3Map3.canvasRenderer.SetAlpha(3.0f);
		}
		
		// Collected Fourt map on third level
		if (Level3MapsColl == 4)
		{
			Level3Map1.canvasRenderer.SetAlpha(3.0f);
			Level3Map2.canvasRenderer.SetAlpha(3.0f);
			Level3Map3.canvasRenderer.SetAlpha(3.0f);
			Level3Map4.canvasRenderer.SetAlpha(3.0f);
		}
	}
}
