using UnityEngine;

/// <summary>
/// Marks the key as held on the Player component that ExitDoor checks, and hides the pickup.
/// </summary>
public class KeyPickUp : MonoBehaviour 
{
	// Reference to gameobjects
	public GameObject Key;
	public GameObject FPSController;

	// Reference to sound
	public AudioSource KeyAudioSource;
	public AudioClip KeyPickUpSound;

	// Reference to canvas
	public Canvas KeyIcon;

	
	// Hide key icon on start
	void Start () 
	{
		// The key icon stays hidden until the key is picked up; ExitDoor hides it again once the
		// door opens.
		KeyIcon.enabled = false;
	}
	
	
	// Update function
	void Update () 
	{
	
	}


	// Trigger function
	void OnTriggerEnter (Collider other)
	{
		// Check only if collider tag is player's tag
		if (other.gameObject.tag == "Player")
		{
			// Play sound
			KeyAudioSource.clip = KeyPickUpSound;
			KeyAudioSource.Play();

			// Set KeyPickedUp variable on player to true
			FPSController.GetComponent<Player>().KeyPickedUp = true;

			// Make key gameobject innactive
			Key.SetActive(false);

			// Show canvas with key icon
			KeyIcon.enabled = true;
		} 
	}
}
