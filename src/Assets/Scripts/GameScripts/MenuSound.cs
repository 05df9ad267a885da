using UnityEngine;

public class MenuSound : MonoBehaviour
{
	public AudioClip menu;

	// Use this for initialization
	void Start ()
	{
		// Menu music starts half a second after Start.
		Invoke ("StartSound", 0.5f);
	}

	void StartSound() {
		AudioSource audio = gameObject.GetComponent<AudioSource> ();
		audio.clip = menu;
		audio.Play ();
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
