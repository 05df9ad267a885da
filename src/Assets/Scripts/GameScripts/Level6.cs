using UnityEngine;

/// <summary>
/// Marker only: GameManagerScript holds it in L6 but saves no unlock key for it.
/// </summary>
public class Level6 : MonoBehaviour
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
