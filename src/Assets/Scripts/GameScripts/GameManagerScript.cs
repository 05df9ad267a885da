/*
 * Runs one gameplay level. Start activates the first enemy wave, unless lastLevels is set, and
 * loads ads. Update watches the current wave's enemy count. On a normal level it advances to the
 * next wave; on the last levels it brings in a helicopter group, and Level56HeliAI.ActiveEnemy
 * also calls StartNextWave. Once the fourth wave is cleared the level completes. PauseGame,
 * ResumeGame, LevelComplete and GameOver freeze or restore Time.timeScale, audio and the HUD, and
 * broadcast OnPauseGame or OnResumeGame to every GameObject. Either ending adds the on-screen
 * money to the saved total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class GameManagerScript : MonoBehaviour
{
	/// <summary>
	/// Set once Update has triggered LevelComplete, so the completion check fires only once; Update
	/// keeps running while Time.timeScale is 0.
	/// </summary>
	bool myComplete;

	bool isComplete;
	int waveIndex;
	public EnemyCount[] allWave;
	public ImgFadeInOut[] waveGUI;
	/// <summary>
	/// 1-based wave number, kept one ahead of waveIndex; 4 means the wave at index 3 is current.
	/// </summary>
	int allEnemiesIndex;
	public int levelIndex;
	public AudioClip onFire;
	public AudioClip onStart;
	public GameObject currentPanel;
	public GameObject nextPanel;
	public GameObject btnPause1;
	public GameObject btnPause2;
	public GameObject pausePanel;
	public GameObject actionCam;
	public GameObject gameOver;
	public GameObject healthBar;
	public GameObject health1;
	public GameObject health2;
	public bool isPaused;
	public FPSInputController fps;
	private PlayerHealth pH;
	private PointScript pS;
	bool isOver;
	public Level1 L1;
	public Level2 L2;
	public Level3 L3;
	public Level4 L4;
	public Level5 L5;
	public Level6 L6;
	public bool lastLevels;
	public GameObject[] heliGroup;
	public int heliNumber;
	/// <summary>
	/// On last levels no wave is active after Start, so the first StartNextWave must activate wave
	/// 0 instead of advancing.
	/// </summary>
	bool firstWave;
	public bool isAlertManager;
	public bool gunBought;
	public GameObject switchWeaponPanel;
	Text moneyText;
	public GameObject LoadingScreen;
	InterstitialAd interstitial;


	IEnumerator completeDelay ()
	{


		yield return new WaitForSeconds (15);
	}

	/// <summary>
	/// FullAdmobShow depends on this having run (Start calls it); before that, interstitial is
	/// null.
	/// </summary>
	public void AdmobLoad() {
		this.interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");		
		AdRequest request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);



	}

	public void FullAdmobShow() {
		
		interstitial.Show();
		// An interstitial can be shown only once, so a new one is requested for the next pause.
		AdmobLoad();

	}
	public void ShowHeyzap() {
		
		Heyzap.HZInterstitialAd.show();
		Heyzap.HZInterstitialAd.fetch();
	}
	
	// Use this for initialization
	void Start ()
	{
		myComplete = false;
		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZInterstitialAd.fetch();
		AdmobLoad ();
		// Needs a Text on an object tagged MoneyText; its text is parsed as the money earned when
		// the level ends.
		moneyText = GameObject.FindGameObjectWithTag ("MoneyText").GetComponent<Text> ();


		heliNumber = 0;
		firstWave = true;
		pH = gameObject.GetComponent<PlayerHealth> ();
		pS = gameObject.GetComponent<PointScript> ();

		waveIndex = 0;
		levelIndex = 0;
		isPaused = false;
		allEnemiesIndex = 1;

		if (!lastLevels) {
			allWave [waveIndex].gameObject.SetActive (true);
			waveGUI [waveIndex].gameObject.SetActive (true);
		}
		AudioSource audio = gameObject.GetComponent<AudioSource> ();
		audio.clip = onStart;
		audio.Play ();

		isOver = false;
		isComplete = false;
		CheckGunBought ();
		
	}

	void CheckGunBought() {
		if (PlayerPrefs.GetInt("Gun2Bought") == 1) {
			switchWeaponPanel.SetActive (true);
			gunBought = true;
		} else {
			switchWeaponPanel.SetActive (false);
			gunBought = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Ignored after game over or completion, so the end screens cannot be unpaused.
		if (Input.GetKeyDown(KeyCode.Escape) && !isOver && !isComplete)
		{
			if (!isPaused) {
				
				PauseGame ();
				switchWeaponPanel.SetActive (false);
			}

			else if(isPaused) {
				
				ResumeGame ();
				// Re-reads the purchase flag to restore the weapon panel that PauseGame hid.
				CheckGunBought ();
			}
		}
		if (levelIndex < 5) {	
			// Advancing stops once index 3 is current. Example: waves 0, 1 and 2 clear in turn,
			// leaving waveIndex 3 and allEnemiesIndex 4, and the check below completes the level
			// when allWave[3] is empty.
			if (waveIndex < 3) {
				if (allWave [waveIndex].noOfEnemies == 0) {
					if (!lastLevels) {		
						StartNextWave ();

					} else if (lastLevels) {
						// On last levels a cleared wave brings in the helicopter group at
						// heliNumber instead of the next wave; PlaySound sets isAlertManager
						// again.
						isAlertManager = false;
						heliGroup [heliNumber].SetActive (true);
						heliGroup [heliNumber].GetComponent<iMove> ().StartMove ();
					}
				}
			}
			if (allEnemiesIndex == 4 && allWave [waveIndex].noOfEnemies == 0 && myComplete == false) {
				

				LevelComplete ();
				print ("complete");
				myComplete = true;
				
			}
			

		}
	}

	public void PauseGame() {
		FullAdmobShow ();
		isPaused = true;
		Time.timeScale = 0;
		pausePanel.SetActive (true);
			
		btnPause1.SetActive(false);
		btnPause2.SetActive(false);
		healthBar.SetActive (false);
		health1.SetActive (false);
		health2.SetActive (false);
		// Time.timeScale does not stop audio playback, so each AudioSource is paused by hand.
		Object[] audio = GameObject.FindObjectsOfType (typeof(AudioSource));
		foreach (AudioSource obj in audio) {
			obj.Pause ();
		}

		Object[] objects = GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject obj in objects) {
			// DontRequireReceiver lets objects without an OnPauseGame method be skipped without an
			// error.
			obj.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
	}
	public void ResumeGame() {
		
		isPaused = false;
		Time.timeScale = 1;
		pausePanel.SetActive (false);
		btnPause1.SetActive(true);
		btnPause2.SetActive(true);
		healthBar.SetActive (true);
		health1.SetActive (true);
		health2.SetActive (true);
		Object[] audio = GameObject.FindObjectsOfType (typeof(AudioSource));
		foreach (AudioSource obj in audio) {
			obj.UnPause ();
		}
		Object[] objects = GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject obj in objects) {
			obj.SendMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
		}
		
	}

	public void StartNextWave() {
		allWave [waveIndex].gameObject.SetActive(false);
		// The first call on last levels activates wave 0 without advancing, because Start left it
		// inactive.
		if (lastLevels && firstWave == true) {
			allEnemiesIndex = 1;
			waveIndex = 0;
			firstWave = false;
		} else  {

			waveIndex++;
			allEnemiesIndex++;
		}
		fps.check = true;

		AudioSource audio = gameObject.GetComponent<AudioSource> ();
		audio.clip = onStart;
		audio.Play ();
		// waveGUI must have an entry for every wave index that allWave reaches.
		allWave[waveIndex].gameObject.SetActive(true);
		waveGUI [waveIndex].gameObject.SetActive (true);
	}
	public void ActCam() {
		actionCam.SetActive (false);
	}

	public void PlaySound() {
		isAlertManager = true;
		// Invoke counts scaled time, so pausing within the 2 seconds delays the clip.
		Invoke ("SoundNow", 2f);
	}

	void SoundNow() {		
		AudioSource audio = gameObject.GetComponent<AudioSource> ();
		audio.clip = onFire;
		audio.Play ();
	}
	public void SoundOff() {
		AudioSource audio = gameObject.GetComponent<AudioSource> ();
		audio.clip = onStart;
		audio.Play ();
	}



	void LevelComplete() {
		ShowHeyzap ();
		// A repeat call returns here before money or unlock flags can change twice.
		if (isComplete)
			return;
		switchWeaponPanel.SetActive (false);
		// Money is merged only if a saved total already exists. Example: text "150" with a saved
		// 200 stores 350. int.Parse throws if the text is not an integer.
		if (PlayerPrefs.HasKey ("Money")) {
			int money = int.Parse (moneyText.text);
			money = money + PlayerPrefs.GetInt ("Money");
			PlayerPrefs.SetInt ("Money", money);
		}
		isComplete = true;
		// Objects receive OnPauseGame, but AudioSources are not paused here, unlike in GameOver.
		Time.timeScale = 0;
		currentPanel.SetActive (false);
		nextPanel.SetActive (true);
		btnPause1.SetActive(false);
		btnPause2.SetActive(false);
		Object[] objects = GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject obj in objects) {
			obj.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
		
		levelIndex++;
		// The LevelN component assigned to this scene decides which next-level flag is set; for
		// example, L3 unlocks "4thLevel" for the level menu.
		if (L1 != null)
			PlayerPrefs.SetInt ("2ndLevel", 1);
		if (L2 != null)
			PlayerPrefs.SetInt ("3rdLevel", 1);
		if (L3 != null)
			PlayerPrefs.SetInt ("4thLevel", 1);
		if (L4 != null)
			PlayerPrefs.SetInt ("5thLevel", 1);
		if (L5 != null)
			PlayerPrefs.SetInt ("6thLevel", 1);

		// Writes the money and unlock flags to storage now.
		PlayerPrefs.Save ();
	}

	public void GameOver() {
		ShowHeyzap ();
		// Guards against a repeat call re-adding money or re-pausing.
		if (isOver)
			return;
		isOver = true;
		switchWeaponPanel.SetActive (false);
		if (PlayerPrefs.HasKey ("Money")) {
			int money = int.Parse (moneyText.text);
			money = money + PlayerPrefs.GetInt ("Money");
			PlayerPrefs.SetInt ("Money", money);
		}
		Time.timeScale = 0;
		gameOver.SetActive (true);
		btnPause1.SetActive(false);
		btnPause2.SetActive(false);
		Object[] audio = GameObject.FindObjectsOfType (typeof(AudioSource));
		foreach (AudioSource obj in audio) {
			obj.Pause ();
		}
		Object[] objects = GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject obj in objects) {
			obj.SendMessage ("OnPauseGame", SendMessageOptions.DontRequireReceiver);
		}
		
	}
}
