using UnityEngine;

/// <summary>
/// Opens once when the player enters with the key; without the key it only plays the locked sound.
/// </summary>
public class ExitDoor : MonoBehaviour 
{
	// Reference to sounds
	public AudioSource DoorAudioSource;
	public AudioClip DoorOpen;
	public AudioClip DoorClosed;

	// Reference to Canvas
	public Canvas KeyIcon;

	// Reference to animation
	public Animation Door;

	// Refresh method control variable
	private bool DoorOpend;
	

	// Use this for initialization
	void Start () 
	{
	
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	// Refresh function fired when insisde door's trigger collider
	void OnTriggerEnter(Collider other)
	{
		// check if tag is player's then execute if player have key in his inventory
		if (other.gameObject.tag == "Player")
		{
			// First refresh check if player have key in his inventory
			if (GameObject.Find("FPSController").GetComponent<Player>().KeyPickedUp == true && DoorOpend == false)
			{
				// Set before the second check so the locked sound is not played in the same call
				// the door opens.
				DoorOpend = true;

				// Play door opening sound effect
				DoorAudioSource.clip = DoorOpen;
				DoorAudioSource.Play();

				// Hide canvasi with key icon and play door open animation
				KeyIcon.enabled = false;
				Door.Play ("ExitDoorOpen");
			}
	
			// Second refresh check if player don't have key in his inventory
			if (GameObject.Find("FPSController").GetComponent<Player>().KeyPickedUp == false && DoorOpend == false)
			{
				// Play door closed sound effect
				DoorAudioSource.clip = DoorClosed;
				DoorAudioSource.Play();
			}
		}
	}
}
