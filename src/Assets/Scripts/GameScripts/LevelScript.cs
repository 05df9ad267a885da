/*
 * Drives the level-select buttons; each button carries this script, and its GameObject name picks
 * the action in OnClick. Level buttons load scenes, lock buttons reopen currentPanel, and
 * NextLevel or PreLevel page through one level screen at a time. Each page shows either the play
 * button or the lock button, according to the unlock flags that GameManagerScript.LevelComplete
 * saves.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour
{
	public int levelCheck;
	public QuitScript gms;
	public GameObject currentPanel;
	public GameObject btnLevel1;
	public GameObject btnLevel2;
	public GameObject btnLockLevel2;
	public GameObject btnLevel3;
	public GameObject btnLockLevel3;
	public GameObject moreLevel;
	public GameObject level1Scr;
	public GameObject level2Scr;
	public GameObject level3Scr;
	public GameObject btnNextLevel;
	public GameObject btnPreLevel;
	public GameObject level4Scr;
	public GameObject btnLockLevel4;
	public GameObject btnLevel4;
	public GameObject level5Scr;
	public GameObject btnLockLevel5;
	public GameObject btnLevel5;
	public GameObject level6Scr;
	public GameObject btnLockLevel6;
	public GameObject btnLevel6;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Runs by message name, so the name must match one of these exact strings. A renamed button
	/// matches no branch and only the click sound plays.
	/// </summary>
	void OnClick() {
		gms.SoundClick ();
		if (gameObject.name == "Level1") {
			currentPanel.SetActive (false);
			// Loads by build index, so the Level1 to Level6 scenes must sit at build indices 1 to
			// 6.
			Application.LoadLevel (1);
		} else if (gameObject.name == "Level2") {
			currentPanel.SetActive (false);
			Application.LoadLevel (2);
		} else if (gameObject.name == "Level3") {
			currentPanel.SetActive (false);
			Application.LoadLevel (3);
		} else if (gameObject.name == "Level4") {
			currentPanel.SetActive (false);
			Application.LoadLevel (4);
		} else if (gameObject.name == "Level5") {
			currentPanel.SetActive (false);
			Application.LoadLevel (5);
		} else if (gameObject.name == "Level6") {
			currentPanel.SetActive (false);
			Application.LoadLevel (6);
		} else if (gameObject.name == "Lock2Button") {
			currentPanel.SetActive (true);
		} else if (gameObject.name == "Lock3Button") {
			currentPanel.SetActive (true);
		} else if (gameObject.name == "Lock4Button") {
			currentPanel.SetActive (true);
		} else if (gameObject.name == "Lock5Button") {
			currentPanel.SetActive (true);
		} else if (gameObject.name == "Lock6Button") {
			currentPanel.SetActive (true);
		}  else if (gameObject.name == "NextLevel") {
			// The active page is found by testing level1Scr to level6Scr in order, and the first
			// match wins, so only one screen may be active at a time. Flags are read fresh on each
			// click, and a missing key reads as 0 (locked). Example: level2Scr active with
			// "3rdLevel" = 1 shows level3Scr with btnLevel3.
			if (level1Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("2ndLevel") == 1) {
					level1Scr.SetActive (false);
					btnLevel1.SetActive (false);
					// btnPreLevel is hidden on the first page, so it is shown only when leaving
					// level 1.
					btnPreLevel.SetActive (true);
					btnLevel2.SetActive (true);
					level2Scr.SetActive (true);
					btnLockLevel2.SetActive (false);
				} else {
					btnLevel1.SetActive (false);
					level1Scr.SetActive (false);
					btnLevel2.SetActive (false);
					btnPreLevel.SetActive (true);
					level2Scr.SetActive (true);
					btnLockLevel2.SetActive (true);
				}
			} else if (level2Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("3rdLevel") == 1) {
					btnLevel2.SetActive (false);
					level2Scr.SetActive (false);
					btnLockLevel2.SetActive (false);
					
					level3Scr.SetActive (true);
					btnLevel3.SetActive (true);
					btnLockLevel3.SetActive (false);
				} else {
					btnLevel2.SetActive (false);
					level2Scr.SetActive (false);
					btnLockLevel2.SetActive (false);
					btnLevel3.SetActive (false);
					level3Scr.SetActive (true);
					btnLockLevel3.SetActive (true);
				}
			} else if (level3Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("4thLevel") == 1) {
					btnLevel3.SetActive (false);					
					level3Scr.SetActive (false);
					btnLockLevel3.SetActive (false);
					level4Scr.SetActive (true);
					btnLockLevel4.SetActive (false);
					btnLevel4.SetActive (true);
				} else {
					btnLevel3.SetActive (false);					
					level3Scr.SetActive (false);
					btnLockLevel3.SetActive (false);
					level4Scr.SetActive (true);					
					btnLockLevel4.SetActive (true);
					btnLevel4.SetActive (false);
				}
			} else if (level4Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("5thLevel") == 1) {
					btnLevel4.SetActive (false);					
					level4Scr.SetActive (false);
					btnLockLevel4.SetActive (false);
					
					level5Scr.SetActive (true);
					btnLockLevel5.SetActive (false);
					btnLevel5.SetActive (true);
				} else {
					btnLevel4.SetActive (false);					
					level4Scr.SetActive (false);
					btnLockLevel4.SetActive (false);					
					level5Scr.SetActive (true);					
					btnLockLevel5.SetActive (true);
					btnLevel5.SetActive (false);
				}
			} else if (level5Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("6thLevel") == 1) {
					btnLevel5.SetActive (false);					
					level5Scr.SetActive (false);
					btnLockLevel5.SetActive (false);					
					level6Scr.SetActive (true);
					btnLockLevel6.SetActive (false);
					btnLevel6.SetActive (true);
				} else {
					btnLevel5.SetActive (false);					
					level5Scr.SetActive (false);
					btnLockLevel5.SetActive (false);					
					level6Scr.SetActive (true);					
					btnLockLevel6.SetActive (true);
					btnLevel6.SetActive (false);
				}
			} else if (level6Scr.activeInHierarchy == true) {	
				btnLevel6.SetActive (false);				
				level6Scr.SetActive (false);
				btnLockLevel6.SetActive (false);	
				btnNextLevel.SetActive (false);		
				moreLevel.SetActive (true);
			}
		} else if (gameObject.name == "PreLevel") {
			// Level 1 needs no flag, so going back to it never checks a key and hides btnPreLevel
			// again.
			if (level2Scr.activeInHierarchy == true) {				
				btnLevel1.SetActive (true);				
				level1Scr.SetActive (true);
				btnLevel2.SetActive (false);				
				level2Scr.SetActive (false);
				btnLockLevel2.SetActive (false);
				btnLockLevel3.SetActive (false);				
				btnPreLevel.SetActive (false);
			} else if (level3Scr.activeInHierarchy == true) {
				// Going back checks the destination level's flag, the same key NextLevel used when
				// entering that page.
				if (PlayerPrefs.GetInt ("2ndLevel") == 1) {
					level3Scr.SetActive (false);
					btnLevel3.SetActive (false);
					btnLevel2.SetActive (true);
					level2Scr.SetActive (true);
					btnLockLevel2.SetActive (false);

					btnLockLevel3.SetActive (false);
				} else {	
					level3Scr.SetActive (false);
					btnLevel3.SetActive (false);					
					btnLevel2.SetActive (false);
					
					level2Scr.SetActive (true);					
					btnLockLevel2.SetActive (true);
				}
			} else if (level4Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("3rdLevel") == 1) {
					level4Scr.SetActive (false);
					btnLevel4.SetActive (false);
					btnLockLevel4.SetActive (false);	
					btnLevel3.SetActive (true);				
					level3Scr.SetActive (true);
					btnLockLevel3.SetActive (false);					
				} else {	
					level4Scr.SetActive (false);
					btnLevel4.SetActive (false);
					btnLockLevel4.SetActive (false);	
					btnLevel3.SetActive (false);					
					level3Scr.SetActive (true);
					
					btnLockLevel3.SetActive (true);					
				}
			} else if (level5Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("4thLevel") == 1) {
					level5Scr.SetActive (false);
					btnLevel5.SetActive (false);
					btnLockLevel5.SetActive (false);	
					btnLevel4.SetActive (true);					
					level4Scr.SetActive (true);
					btnLockLevel4.SetActive (false);
					
				} else {	
					level5Scr.SetActive (false);
					btnLevel5.SetActive (false);
					btnLockLevel5.SetActive (false);	
					btnLevel4.SetActive (false);					
					level4Scr.SetActive (true);					
					
					btnLockLevel4.SetActive (true);
				}
			} else if (level6Scr.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("5thLevel") == 1) {
					level6Scr.SetActive (false);
					btnLevel6.SetActive (false);
					btnLockLevel6.SetActive (false);	
					btnLevel5.SetActive (true);					
					level5Scr.SetActive (true);
					btnLockLevel5.SetActive (false);
					
				} else {	
					level6Scr.SetActive (false);
					btnLevel6.SetActive (false);
					btnLockLevel6.SetActive (false);	
					btnLevel5.SetActive (false);					
					level5Scr.SetActive (true);					
					
					btnLockLevel5.SetActive (true);
				}
			} else if (moreLevel.activeInHierarchy == true) {
				if (PlayerPrefs.GetInt ("6thLevel") == 1) {					
					moreLevel.SetActive (false);
					
					btnLevel6.SetActive (true);
					
					level6Scr.SetActive (true);
					btnNextLevel.SetActive (true);					
					btnLockLevel6.SetActive (false);					
				} else {
					moreLevel.SetActive (false);
					
					btnLevel6.SetActive (false);
					
					level6Scr.SetActive (true);
					btnNextLevel.SetActive (true);					
					btnLockLevel6.SetActive (true);
				}
			}
		
	}
}
}
