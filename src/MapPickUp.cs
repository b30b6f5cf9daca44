using UnityEngine;

/// <summary>
/// Each map pickup in a level uses one MapNumber from 1 to 4 to light its slot in the HUD and add
/// one to the EndLevel counter.
/// </summary>
public class MapPickUp : MonoBehaviour 
{
	// Reference to gameobjects
	public GameObject Map;
	public GameObject EndLevelTrigger;

	// Reference to sound
	public AudioSource MapAudioSource;
	public AudioClip MapPickUpSound;

	// Reference to map objects
	public GameObject Map_1;
	public GameObject Map_2;
	public GameObject Map_3;
	public GameObject Map_4;

	// Variable for defining map number
	public int MapNumber;

	// Use this for initialization
	void Start () 
	{
		// Every pickup hides all four HUD slots on start, so the scene starts with none shown
		// whichever pickup runs first.
		Map_1.SetActive(false);
		Map_2.SetActive(false);
		Map_3.SetActive(false);
		Map_4.SetActive(false);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	// Trigger function
	void OnTriggerEnter (Collider other)
	{
		// Function should be executed only if touched object has "Player" tag
		if (other.gameObject.tag == "Player")
		{
			// Playing map pickup sound
			MapAudioSource.clip = MapPickUpSound;
			MapAudioSource.Play();

			// If it's first map then enable first image on canvas and add +1 to map counter
			if(MapNumber == 1)
			{
				Map_1.SetActive(true);
				
				// The count lives on EndLevel, which saves it when the level ends.
				EndLevelTrigger.GetComponent<EndLevel>().MapsCollected += 1;

			}
			
			// If it's second map then enable second image on canvas and add +1 to map counter
			if(MapNumber == 2)
			{
				Map_2.SetActive(true);
				
				EndLevelTrigger.GetComponent<EndLevel>().MapsCollected += 1;
			}
			
			// If it's Third map then enable Third image on canvas and add +1 to map counter
			if(MapNumber == 3)
			{
				Map_3.SetActive(true);
				
				EndLevelTrigger.GetComponent<EndLevel>().MapsCollected += 1;
			}
			
			// If it's Fourt map then enable Fourt image on canvas and add +1 to map counter
			if(MapNumber == 4)
			{
				Map_4.SetActive(true);
				
				EndLevelTrigger.GetComponent<EndLevel>().MapsCollected += 1;
			}

			// Disable map gameobject
			Map.SetActive(false);
		} 
	}
}
