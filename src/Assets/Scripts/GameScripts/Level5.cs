using UnityEngine;

/// <summary>
/// Marker only: when assigned to GameManagerScript.L5, completing the level saves "6thLevel" as
/// unlocked.
/// </summary>
public class Level5 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
