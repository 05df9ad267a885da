/*
 * Fades this object's GUITexture alpha, optionally in from 0 to 1 and then out from 1 to 0, with
 * each fade taking fadeDuration seconds, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class ImgFadeInOut : MonoBehaviour
{
	public bool fadeIn;
	public float fadeDuration = 3;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (StartFading ());
		
	}

	IEnumerator StartFading ()
	{
		
		if (fadeIn == true)
			yield return StartCoroutine (Fade (0, 1, fadeDuration));
		
		yield return StartCoroutine (Fade (1,0, fadeDuration));
		
		Destroy (gameObject);
	}
	
	IEnumerator Fade(float startLevel, float endLevel, float time) {
		
		// t grows by deltaTime/time each frame. Example: with 3 seconds at 60 fps, t grows by
		// about 0.0056 per frame, so a fade lasts about 180 frames.
		float speed = 1/time;
		
		float t = 0;
		while (t < 1.0) {
			float blend = Mathf.Lerp(startLevel, endLevel, t);
			GetComponent<GUITexture>().color = new Color(GetComponent<GUITexture>().color.r, GetComponent<GUITexture>().color.g, GetComponent<GUITexture>().color.b, blend);
			yield return 0;
			t += Time.deltaTime * speed;
		}
	}
}
