using UnityEngine;

/// <summary>
/// Boot scene script: keeps the soundtrack alive across scenes, then moves straight on to the main
/// menu.
/// </summary>
public class Awake : MonoBehaviour 
{
	public GameObject SoundTrack;
	public GameObject AdMob;
	
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(SoundTrack);
		Application.LoadLevel("MainMenu");
	}
	

	// Update is called once per frame
	void Update () 
	{
		
	}
}
