using UnityEngine;

public class ItemRotator : MonoBehaviour 
{
	// Rotate every key and map
	void Update () 
	{
		// 90 * 2 gives 180 degrees per second around Y, one turn every two seconds, independent of
		// frame rate.
		transform.Rotate(new Vector3 (0,90,0) * 2 * Time.deltaTime);
	}
}
