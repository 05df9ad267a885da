/*
 * Main menu. Start applies the saved sound setting and may open the level panel directly. OnClick
 * uses the clicked object's name to switch panels or toggle sound, saving the sound choice in
 * PlayerPrefs.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	public GameObject mainPanel;
	public GameObject levelPanel;
	public GameObject quitPanel;
	public GameObject helpPanel;
	public GameObject btnSoundOn;
	public GameObject btnSoundOff;
	int soundCheck;
	public QuitScript manager;
	public GameObject UpgradePanel;
	public GameObject RemoveAdsPanel;
	
	// Use this for initialization
	void Awake ()
	{

	}

	void Start() {
		// "Sound" 0, or a missing key, means sound on; 1 means muted through the global
		// AudioListener.volume.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
			btnSoundOn.SetActive (true);
			btnSoundOff.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.volume = 0;
			btnSoundOn.SetActive (false);
			btnSoundOff.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("showLevel") == 1) {
			mainPanel.SetActive (false);
			levelPanel.SetActive (true);
		}
		// showLevel is a one-shot flag: it is deleted after use, so the next menu load starts on
		// the main panel.
		PlayerPrefs.DeleteKey ("showLevel");

	}

	// Update is called once per frame
	void Update ()
	{

	}
	void OnClick() {
		if (gameObject.name == "PlayButton") {
			manager.SoundClick();
			mainPanel.SetActive (false);
			levelPanel.SetActive (true);
		} else if (gameObject.name == "MoreButtom") {
			manager.SoundClick();
			mainPanel.SetActive (false);
			
		} else if (gameObject.name == "HelpButton") {
			manager.SoundClick();
			mainPanel.SetActive (false);
			helpPanel.SetActive (true);
		} else if (gameObject.name == "SoundOffButton") {
			// Volume is restored before SoundClick so that the click is heard. This button is the
			// one shown while muted.
			AudioListener.volume = 1;
			manager.SoundClick ();
			soundCheck = 0;
			PlayerPrefs.SetInt("Sound", soundCheck);
			PlayerPrefs.Save ();
			btnSoundOn.SetActive (true);
			btnSoundOff.SetActive (false);
		} else if (gameObject.name == "SoundButton") {
			// Mutes without a click sound, and the saved value keeps the menu muted on later
			// starts.
			AudioListener.volume = 0;
			soundCheck = 1;
			PlayerPrefs.SetInt("Sound", soundCheck);
			PlayerPrefs.Save ();
			btnSoundOn.SetActive (false);
			btnSoundOff.SetActive (true);
		} else if (gameObject.name == "ShareButton") {
			manager.SoundClick();
		} else if (gameObject.name == "MoreButton") {
			Application.OpenURL ("itms-apps://itunes.apple.com/us/developer/sample-studio/id000000000");			
		} else if (gameObject.name == "UpgradeButton") {
			manager.SoundClick();
			UpgradePanel.SetActive (true);
			mainPanel.SetActive (false);			
		}
		else if (gameObject.name == "RemoveAds") {
			manager.SoundClick();
			RemoveAdsPanel.SetActive (true);
			mainPanel.SetActive (false);			
		}
	}
}
