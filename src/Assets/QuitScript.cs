/*
 * Runs the main menu of a Unity scene. It switches between the main, quit, help, level, upgrade
 * and remove-ads panels, shows interstitial ads, and sells upgrades for two guns plus the purchase
 * of the second gun, all paid from one coin balance. Persistent state lives in PlayerPrefs under
 * Money, FireRate, Zoom, Recoil, their counterparts ending in 2, Gun2Bought and DeleteOld. Each
 * purchase reads the balance, writes the new level or ownership flag and the new balance back,
 * then refreshes the labels. Start must seed missing level keys through UpgradePanels and
 * UpgradePanels2 before Upgrades and Upgrades2 write the prices, because the purchase methods
 * later parse those prices back out of the labels.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class QuitScript : MonoBehaviour
{
    bool initializeAd;
    /// <summary>
    /// Overlay that LoadingDelay hides after the first interstitial. It may be left unassigned,
    /// because LoadingDelay checks it for null before hiding it.
    /// </summary>
    public GameObject LoadingScreen;
    /// <summary>
    /// True while the quit confirmation is up. Quit sets it and DoNotQuit clears it, and Update
    /// only opens or closes the quit panel when this flag agrees with the panel that is visible.
    /// </summary>
    bool isQuit;
    /// <summary>
    /// Start overwrites this with the MenuScript on the same GameObject, so any value assigned in
    /// the inspector does not survive Start.
    /// </summary>
    public MenuScript mS;
    public GameObject mainPanel;
    public GameObject quitPanel;
    public GameObject helpPanel;
    public GameObject levelPanel;
    public GameObject upgradePanel;
    public GameObject removeAdsPanel;
    /// <summary>
    /// Bar images for the first gun's upgrade levels, indexed by level. UpgradePanels addresses
    /// indexes 0 to 8, so this array and the next two need at least nine entries each, and exactly
    /// one entry in each is left active.
    /// </summary>
    public GameObject[] fireRateBar;
    public GameObject[] ZoomBar;
    public GameObject[] RecoilBar;
    /// <summary>
    /// Bar arrays for the second gun, filled in by UpgradePanels2 with the same nine-entry,
    /// one-active layout as the first gun's arrays.
    /// </summary>
    public GameObject[] fireRateBar2;
    public GameObject[] zoomBar2;
    public GameObject[] recoilBar2;
    /// <summary>
    /// Shows the coin balance. After a purchase it is rewritten from the local value just stored,
    /// not re-read from PlayerPrefs.
    /// </summary>
    public Text Moneytext;
    /// <summary>
    /// Price labels for the first gun. Their text is also the price that FireRate, RecoilRate and
    /// ZoomRate parse, so they must hold a plain integer below level 8. They read Full once that
    /// stat reaches level 8.
    /// </summary>
    public Text fireRateText;
    public Text recoilText;
    public Text zoomText;
    /// <summary>
    /// Price labels for the second gun. FireRate2, RecoilRate2 and ZoomRate2 parse them in the same
    /// way.
    /// </summary>
    public Text fireRateText2;
    public Text recoilText2;
    public Text zoomText2;
    /// <summary>
    /// Shows gunPrice while the second gun is not owned.
    /// </summary>
    public Text gunBuytext;
    public AudioClip errorSound;
    public AudioClip clickSound;
    /// <summary>
    /// Alternative widgets for the second gun. CheckGunBought shows gunBuy while Gun2Bought is not
    /// 1 and shows gunUpdate once it is, never both together.
    /// </summary>
    public GameObject gunBuy;
    public GameObject gunUpdate;
    /// <summary>
    /// The two gun displays that Next flips between.
    /// </summary>
    public GameObject Gun1;
    public GameObject Gun2;
    /// <summary>
    /// Coin cost of the second gun. BuyGun accepts the purchase when the balance is at least this
    /// value, and CheckGunBought prints it into gunBuytext.
    /// </summary>
    public int gunPrice;

    /// <summary>
    /// Displays the interstitial fetched earlier, then fetches the next one straight away so that a
    /// later call has an ad loaded.
    /// </summary>
    public void ShowHeyzap()
    {
        Heyzap.HZInterstitialAd.show();
        Heyzap.HZInterstitialAd.fetch();
    }


    /// <summary>
    /// Coroutine started by Start only in scene 0. It waits five seconds, which gives the fetch
    /// issued in Start time to load before show is called, then shows the interstitial and hides
    /// the loading overlay.
    /// </summary>
    IEnumerator LoadingDelay()
    {
        yield return new WaitForSeconds(5);
        ShowHeyzap();
		// When no overlay is assigned, the hide is skipped.
		if(LoadingScreen != null)
		{
			LoadingScreen.SetActive(false);
		}

    }

    /// <summary>
    /// Unity calls this once before the first Update. It initialises both ad wrappers, runs the
    /// one-time data reset if needed, and then builds every label and bar from PlayerPrefs.
    /// </summary>
    void Start()
    {

        // Starts the Heyzap SDK and requests the first interstitial, which LoadingDelay later
        // displays through ShowHeyzap.
        Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        Heyzap.HZInterstitialAd.fetch();
        // Initialises the StartApp wrapper and preloads an ad, so that Quit has one ready to show.
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();

        if (!initializeAd)
        {
            initializeAd = true;
        }

       // Only build index 0 starts the delayed interstitial and the loading-screen hide. Other
       // scenes that carry this script skip both.
       if (Application.loadedLevel == 0)
       {
                StartCoroutine("LoadingDelay");
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so this block runs exactly when
        // DeleteOld is absent. DeleteOldData writes DeleteOld as 1 first, so the reset runs once
        // per stored profile until DeleteAll wipes the key again.
        if (!PlayerPrefs.HasKey("DeleteOld") && PlayerPrefs.GetInt("DeleteOld") != 1)
        {
            DeleteOldData();
        }

        // Must run before the panel methods so the buy or upgrade widget is settled before
        // anything else is drawn.
        CheckGunBought();
        // On a fresh profile this seeds 2 coins, which is exactly the price of the first upgrade
        // of any stat (2 to the power 1).
        Money();
        // Order matters here. UpgradePanels and UpgradePanels2 write level 0 for any missing key,
        // and only after that can Upgrades and Upgrades2 fill in the prices, since they act only
        // on keys that already exist.
        UpgradePanels();
        UpgradePanels2();
        Upgrades();
        Upgrades2();
        // The menu opens on the main panel, so the quit flag starts cleared.
        isQuit = false;
        mS = gameObject.GetComponent<MenuScript>();
    }


    /// <summary>
    /// One-time reset of the balance and the first gun's three levels. Later in Start, Money
    /// recreates the balance with 2 coins, and UpgradePanels recreates the deleted level keys at 0.
    /// </summary>
    void DeleteOldData()
    {
        PlayerPrefs.SetInt("DeleteOld", 1);
        PlayerPrefs.DeleteKey("Money");
        PlayerPrefs.DeleteKey("FireRate");
        PlayerPrefs.DeleteKey("Recoil");
        PlayerPrefs.DeleteKey("Zoom");
    }

    /// <summary>
    /// Chooses between the buy and upgrade widgets from Gun2Bought. Any value other than 1,
    /// including a missing key that reads as 0, counts as not owned, and in that case the price is
    /// shown.
    /// </summary>
    void CheckGunBought()
    {
        if (PlayerPrefs.GetInt("Gun2Bought") == 1)
        {
            gunBuy.SetActive(false);
            gunUpdate.SetActive(true);
        }
        else
        {
            gunBuy.SetActive(true);
            gunUpdate.SetActive(false);
            gunBuytext.text = gunPrice.ToString();
        }
    }
    /// <summary>
    /// Polled every frame. It treats Escape, which Unity also reports for the Android back button,
    /// as a back action. The panels are tested in a fixed order and only the first active one is
    /// handled, so if two are active the earlier test wins.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On the main panel, Escape opens the quit confirmation unless the flag says it is
            // already open. The click sound plays either way.
            if (mainPanel.activeInHierarchy)
            {
                SoundClick();
                if (!isQuit)
                {
                    Quit();
                }
            }
            else if (quitPanel.activeInHierarchy)
            {
                // On the quit panel, Escape acts as declining to quit and returns to the main
                // panel. DoNotQuit also plays its own click.
                SoundClick();
                if (isQuit)
                {
                    DoNotQuit();
                }
            }
            else if (helpPanel.activeInHierarchy)
            {
                // The help, level and upgrade panels each return straight to the main panel on
                // Escape.
                SoundClick();
                helpPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
            else if (levelPanel.activeInHierarchy)
            {
                SoundClick();
                levelPanel.SetActive(false);
                mainPanel.SetActive(true);
            }
            else if (upgradePanel.activeInHierarchy)
            {
                SoundClick();
                upgradePanel.SetActive(false);
                mainPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the preloaded StartApp ad and loads the next one, switches to the quit panel, and
    /// pauses every AudioSource it finds. DoNotQuit reverses each of these steps except the ad.
    /// </summary>
    public void Quit()
    {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
        isQuit = true;
        mainPanel.SetActive(false);
        quitPanel.SetActive(true);
        // FindObjectsOfType returns the matching active components typed as Object. The foreach
        // converts each element to AudioSource.
        UnityEngine.Object[] Audios = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource audio in Audios)
        {
            audio.Pause();
        }

    }

    /// <summary>
    /// Undoes Quit. It clears the flag, swaps the panels back, and resumes the sources that were
    /// paused.
    /// </summary>
    public void DoNotQuit()
    {
        SoundClick();
        isQuit = false;
        mainPanel.SetActive(true);
        quitPanel.SetActive(false);
        UnityEngine.Object[] Audios = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource audio in Audios)
        {
            audio.UnPause();
        }
    }
    /// <summary>
    /// Buys one zoom level for the first gun. For example, at level 3 the label reads 16; with 20
    /// coins the purchase stores level 4 and 4 coins, and Upgrades then writes 32 into the label.
    /// </summary>
    public void ZoomRate()
    {
        // Levels 0 to 7 can still be bought. The cap of 8 matches the nine bar images, indexed 0
        // to 8.
        if (PlayerPrefs.GetInt("Zoom") < 8)
        {
            int money = PlayerPrefs.GetInt("Money");
            // The price comes from the label that Upgrades filled with 2 to the power of the next
            // level. This line is reached only below the cap, where that label holds a number
            // rather than Full.
            int price = int.Parse(zoomText.text);
            // A balance equal to the price is enough; only a strictly smaller balance is refused,
            // with the error sound.
            if (money < price)
            {
                print("NoMoney");
                SoundError();
            }
            else
            {
                int zoomLevel = PlayerPrefs.GetInt("Zoom");
                zoomLevel = zoomLevel + 1;
                PlayerPrefs.SetInt("Zoom", zoomLevel);
                money = money - price;
                PlayerPrefs.SetInt("Money", money);
                Moneytext.text = money.ToString();
                // UpgradePanels moves the active bar to the new level, and Upgrades writes the
                // next price. After a purchase, the label therefore always shows the cost of the
                // following level, or Full at 8.
                UpgradePanels();
                Upgrades();
                SoundClick();
            }
        }
        else if (PlayerPrefs.GetInt("Zoom") >= 8)
        {
            // At or above the cap, the level is clamped back to 8, the label is pinned to Full,
            // and the error sound plays.
            SoundError();
            PlayerPrefs.SetInt("Zoom", 8);
            zoomText.text = "Full";
        }
    }

    /// <summary>
    /// Same steps as ZoomRate, applied to the FireRate key and fireRateText. Here the click sound
    /// plays before the new level and balance are written.
    /// </summary>
    public void FireRate()
    {
        if (PlayerPrefs.GetInt("FireRate") < 8)
        {
            int money = PlayerPrefs.GetInt("Money");
            int price = int.Parse(fireRateText.text);
            if (money < price)
            {
                SoundError();
                print("NoMoney");
            }
            else
            {
                SoundClick();
                int fireRateLevel = PlayerPrefs.GetInt("FireRate");
                fireRateLevel = fireRateLevel + 1;
                PlayerPrefs.SetInt("FireRate", fireRateLevel);
                money = money - price;
                PlayerPrefs.SetInt("Money", money);
                Moneytext.text = money.ToString();
                UpgradePanels();
                Upgrades();
            }
        }
        else if (PlayerPrefs.GetInt("FireRate") >= 8)
        {
            // Capped branch: the stored level is clamped to 8 and the label shows Full.
            SoundError();
            PlayerPrefs.SetInt("FireRate", 8);
            fireRateText.text = "Full";
        }

    }

    /// <summary>
    /// Same steps as ZoomRate, applied to the Recoil key and recoilText. The first gun's bars and
    /// labels are redrawn through UpgradePanels and Upgrades.
    /// </summary>
    public void RecoilRate()
    {
        if (PlayerPrefs.GetInt("Recoil") < 8)
        {
            int money = PlayerPrefs.GetInt("Money");
            int price = int.Parse(recoilText.text);
            if (money < price)
            {
                SoundError();
                print("NoMoney");
            }
            else
            {
                int recoilLevel = PlayerPrefs.GetInt("Recoil");
                recoilLevel = recoilLevel + 1;
                PlayerPrefs.SetInt("Recoil", recoilLevel);
                money = money - price;
                PlayerPrefs.SetInt("Money", money);
                Moneytext.text = money.ToString();
                UpgradePanels();
                Upgrades();
                SoundClick();
            }
        }
        else if (PlayerPrefs.GetInt("Recoil") >= 8)
        {
            // Capped branch: the stored level is clamped to 8 and the label shows Full.
            SoundError();
            PlayerPrefs.SetInt("Recoil", 8);
            recoilText.text = "Full";
        }
    }


    /// <summary>
    /// Second-gun counterpart of ZoomRate. It spends from the same shared Money balance but keeps
    /// its own Zoom2 level and redraws through UpgradePanels2 and Upgrades2.
    /// </summary>
    public void ZoomRate2()
    {
        if (PlayerPrefs.GetInt("Zoom2") < 8)
        {
            int money = PlayerPrefs.GetInt("Money");
            // Reads the second gun's zoom price from zoomText2, which Upgrades2 wrote for the
            // current Zoom2 level.
            int price = int.Parse(zoomText2.text);
            if (money < price)
            {
                print("NoMoney");
                SoundError();
            }
            else
            {
                int zoomLevel = PlayerPrefs.GetInt("Zoom2");
                zoomLevel = zoomLevel + 1;
                PlayerPrefs.SetInt("Zoom2", zoomLevel);
                money = money - price;
                PlayerPrefs.SetInt("Money", money);
                Moneytext.text = money.ToString();
                UpgradePanels2();
                Upgrades2();
                SoundClick();
            }
        }
        else if (PlayerPrefs.GetInt("Zoom2") >= 8)
        {
            SoundError();
            PlayerPrefs.SetInt("Zoom2", 8);
            zoomText2.text = "Full";
        }
    }

    /// <summary>
    /// Second-gun counterpart of FireRate, working on FireRate2 and fireRateText2. SoundClick is
    /// called both before and after the write on a successful purchase.
    /// </summary>
    public void FireRate2()
    {
        if (PlayerPrefs.GetInt("FireRate2") < 8)
        {
            int money = PlayerPrefs.GetInt("Money");
            // Parses fireRateText2, which holds a number whenever FireRate2 is below 8.
            int price = int.Parse(fireRateText2.text);
            if (money < price)
            {
                SoundError();
                print("NoMoney");
            }
            else
            {
                SoundClick();
                int fireRateLevel = PlayerPrefs.GetInt("FireRate2");
                fireRateLevel = fireRateLevel + 1;
                PlayerPrefs.SetInt("FireRate2", fireRateLevel);
                money = money - price;
                PlayerPrefs.SetInt("Money", money);
                Moneytext.text = money.ToString();
                UpgradePanels2();
                Upgrades2();
                SoundClick();
            }
        }
        else if (PlayerPrefs.GetInt("FireRate2") >= 8)
        {
            SoundError();
            PlayerPrefs.SetInt("FireRate2", 8);
            fireRateText2.text = "Full";
        }

    }

    /// <summary>
    /// Second-gun counterpart of RecoilRate, working on Recoil2 and recoilText2. It draws on the
    /// same Money balance as every other purchase.
    /// </summary>
    public void RecoilRate2()
    {
        if (PlayerPrefs.GetInt("Recoil2") < 8)
        {
            int money = PlayerPrefs.GetInt("Money");
            // Parses recoilText2, written by Upgrades2 for the current Recoil2 level.
            int price = int.Parse(recoilText2.text);
            if (money < price)
            {
                SoundError();
                print("NoMoney");
            }
            else
            {
                int recoilLevel = PlayerPrefs.GetInt("Recoil2");
                recoilLevel = recoilLevel + 1;
                PlayerPrefs.SetInt("Recoil2", recoilLevel);
                money = money - price;
                PlayerPrefs.SetInt("Money", money);
                Moneytext.text = money.ToString();
                UpgradePanels2();
                Upgrades2();
                SoundClick();
            }
        }
        else if (PlayerPrefs.GetInt("Recoil2") >= 8)
        {
            SoundError();
            PlayerPrefs.SetInt("Recoil2", 8);
            recoilText2.text = "Full";
        }
    }





    /// <summary>
    /// Leaves exactly one bar image active per first-gun stat, the one at the index of the stored
    /// level. A level of 8 or more shows index 8, and a missing key is created as 0. A negative
    /// stored value matches no branch and leaves the bars as they were.
    /// </summary>
    public void UpgradePanels()
    {
        // HasKey is tested, rather than relying on GetInt's default of 0, so that the key can be
        // written here. That write is what lets Upgrades, which skips missing keys, price the
        // first purchase.
        if (PlayerPrefs.HasKey("FireRate"))
        {
            if (PlayerPrefs.GetInt("FireRate") == 0)
            {
                // Level 0: only the first image, index 0, is shown.
                fireRateBar[0].SetActive(true);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 1)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(true);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 2)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(true);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 3)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(true);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 4)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(true);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 5)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(true);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 6)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(true);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") == 7)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(true);
                fireRateBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate") >= 8)
            {
                fireRateBar[0].SetActive(false);
                fireRateBar[1].SetActive(false);
                fireRateBar[2].SetActive(false);
                fireRateBar[3].SetActive(false);
                fireRateBar[4].SetActive(false);
                fireRateBar[5].SetActive(false);
                fireRateBar[6].SetActive(false);
                fireRateBar[7].SetActive(false);
                fireRateBar[8].SetActive(true);
            }
        }
        else
        {
            // First run for this stat: level 0 is stored and only the index-0 bar is shown.
            PlayerPrefs.SetInt("FireRate", 0);
            fireRateBar[0].SetActive(true);
            fireRateBar[1].SetActive(false);
            fireRateBar[2].SetActive(false);
            fireRateBar[3].SetActive(false);
            fireRateBar[4].SetActive(false);
            fireRateBar[5].SetActive(false);
            fireRateBar[6].SetActive(false);
            fireRateBar[7].SetActive(false);
            fireRateBar[8].SetActive(false);
        }

        // The same level-to-bar mapping as for FireRate, applied to Zoom and ZoomBar.
        if (PlayerPrefs.HasKey("Zoom"))
        {
            if (PlayerPrefs.GetInt("Zoom") == 0)
            {
                ZoomBar[0].SetActive(true);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 1)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(true);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 2)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(true);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 3)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(true);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 4)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(true);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 5)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(true);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 6)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(true);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") == 7)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(true);
                ZoomBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom") >= 8)
            {
                ZoomBar[0].SetActive(false);
                ZoomBar[1].SetActive(false);
                ZoomBar[2].SetActive(false);
                ZoomBar[3].SetActive(false);
                ZoomBar[4].SetActive(false);
                ZoomBar[5].SetActive(false);
                ZoomBar[6].SetActive(false);
                ZoomBar[7].SetActive(false);
                ZoomBar[8].SetActive(true);
            }
        }
        else
        {
            // A missing Zoom key is created as level 0 here, so Upgrades can price the first zoom
            // purchase.
            PlayerPrefs.SetInt("Zoom", 0);
        }

        // The same level-to-bar mapping, applied to Recoil and RecoilBar.
        if (PlayerPrefs.HasKey("Recoil"))
        {
            if (PlayerPrefs.GetInt("Recoil") == 0)
            {
                RecoilBar[0].SetActive(true);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 1)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(true);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 2)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(true);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 3)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(true);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 4)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(true);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 5)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(true);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 6)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(true);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") == 7)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(true);
                RecoilBar[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil") >= 8)
            {
                RecoilBar[0].SetActive(false);
                RecoilBar[1].SetActive(false);
                RecoilBar[2].SetActive(false);
                RecoilBar[3].SetActive(false);
                RecoilBar[4].SetActive(false);
                RecoilBar[5].SetActive(false);
                RecoilBar[6].SetActive(false);
                RecoilBar[7].SetActive(false);
                RecoilBar[8].SetActive(true);
            }
        }
        else
        {
            // First run for recoil: level 0 is stored and only the index-0 bar is shown.
            PlayerPrefs.SetInt("Recoil", 0);
            RecoilBar[0].SetActive(true);
            RecoilBar[1].SetActive(false);
            RecoilBar[2].SetActive(false);
            RecoilBar[3].SetActive(false);
            RecoilBar[4].SetActive(false);
            RecoilBar[5].SetActive(false);
            RecoilBar[6].SetActive(false);
            RecoilBar[7].SetActive(false);
            RecoilBar[8].SetActive(false);
        }
    }


    /// <summary>
    /// Same bar mapping as UpgradePanels, for the second gun's FireRate2, Zoom2 and Recoil2 keys
    /// and the arrays fireRateBar2, zoomBar2 and recoilBar2. Each array likewise needs nine
    /// entries.
    /// </summary>
    public void UpgradePanels2()
    {
        // Testing HasKey here means a missing FireRate2 key is written as 0, which Upgrades2 needs
        // before it can write a price.
        if (PlayerPrefs.HasKey("FireRate2"))
        {
            if (PlayerPrefs.GetInt("FireRate2") == 0)
            {
                fireRateBar2[0].SetActive(true);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 1)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(true);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 2)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(true);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 3)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(true);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 4)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(true);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 5)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(true);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 6)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(true);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") == 7)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(true);
                fireRateBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("FireRate2") >= 8)
            {
                fireRateBar2[0].SetActive(false);
                fireRateBar2[1].SetActive(false);
                fireRateBar2[2].SetActive(false);
                fireRateBar2[3].SetActive(false);
                fireRateBar2[4].SetActive(false);
                fireRateBar2[5].SetActive(false);
                fireRateBar2[6].SetActive(false);
                fireRateBar2[7].SetActive(false);
                fireRateBar2[8].SetActive(true);
            }
        }
        else
        {
            // First run for the second gun's fire rate: level 0 is stored and only the index-0 bar
            // is shown.
            PlayerPrefs.SetInt("FireRate2", 0);
            fireRateBar2[0].SetActive(true);
            fireRateBar2[1].SetActive(false);
            fireRateBar2[2].SetActive(false);
            fireRateBar2[3].SetActive(false);
            fireRateBar2[4].SetActive(false);
            fireRateBar2[5].SetActive(false);
            fireRateBar2[6].SetActive(false);
            fireRateBar2[7].SetActive(false);
            fireRateBar2[8].SetActive(false);
        }

        // The same mapping, applied to Zoom2 and zoomBar2.
        if (PlayerPrefs.HasKey("Zoom2"))
        {
            if (PlayerPrefs.GetInt("Zoom2") == 0)
            {
                zoomBar2[0].SetActive(true);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 1)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(true);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 2)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(true);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 3)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(true);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 4)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(true);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 5)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(true);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 6)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(true);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") == 7)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(true);
                zoomBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Zoom2") >= 8)
            {
                zoomBar2[0].SetActive(false);
                zoomBar2[1].SetActive(false);
                zoomBar2[2].SetActive(false);
                zoomBar2[3].SetActive(false);
                zoomBar2[4].SetActive(false);
                zoomBar2[5].SetActive(false);
                zoomBar2[6].SetActive(false);
                zoomBar2[7].SetActive(false);
                zoomBar2[8].SetActive(true);
            }
        }
        else
        {
            // A missing Zoom2 key is created as level 0, so Upgrades2 can price it.
            PlayerPrefs.SetInt("Zoom2", 0);
        }

        // The same mapping, applied to Recoil2 and recoilBar2.
        if (PlayerPrefs.HasKey("Recoil2"))
        {
            if (PlayerPrefs.GetInt("Recoil2") == 0)
            {
                recoilBar2[0].SetActive(true);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 1)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(true);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 2)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(true);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 3)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(true);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 4)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(true);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 5)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(true);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 6)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(true);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") == 7)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(true);
                recoilBar2[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Recoil2") >= 8)
            {
                recoilBar2[0].SetActive(false);
                recoilBar2[1].SetActive(false);
                recoilBar2[2].SetActive(false);
                recoilBar2[3].SetActive(false);
                recoilBar2[4].SetActive(false);
                recoilBar2[5].SetActive(false);
                recoilBar2[6].SetActive(false);
                recoilBar2[7].SetActive(false);
                recoilBar2[8].SetActive(true);
            }
        }
        else
        {
            // First run for the second gun's recoil: level 0 is stored and only the index-0 bar is
            // shown.
            PlayerPrefs.SetInt("Recoil2", 0);
            recoilBar2[0].SetActive(true);
            recoilBar2[1].SetActive(false);
            recoilBar2[2].SetActive(false);
            recoilBar2[3].SetActive(false);
            recoilBar2[4].SetActive(false);
            recoilBar2[5].SetActive(false);
            recoilBar2[6].SetActive(false);
            recoilBar2[7].SetActive(false);
            recoilBar2[8].SetActive(false);
        }
    }
    /// <summary>
    /// Shows the stored balance, seeding it with 2 coins when the key is missing. After seeding,
    /// the value is read back from PlayerPrefs, so the label shows what is stored.
    /// </summary>
    public void Money()
    {
        if (PlayerPrefs.HasKey("Money"))
        {
            int money = PlayerPrefs.GetInt("Money");
            Moneytext.text = money.ToString();
        }
        else
        {
            PlayerPrefs.SetInt("Money", 2);
            int money = PlayerPrefs.GetInt("Money");
            Moneytext.text = money.ToString();
        }
    }

    /// <summary>
    /// Writes the price of the next level for each first-gun stat: 2 raised to the level about to
    /// be bought. Level 0 costs 2, level 1 costs 4 and level 7 costs 256, so taking one stat from 0
    /// to 8 costs 510 coins in total.
    /// </summary>
    public void Upgrades()
    {
        // Stats without a key are skipped and their labels keep their previous text. Start avoids
        // this by running UpgradePanels first.
        if (PlayerPrefs.HasKey("FireRate"))
        {

            if (PlayerPrefs.GetInt("FireRate") < 8)
            {
                int nextLevel = PlayerPrefs.GetInt("FireRate") + 1;
                // Mathf.Pow works in float. A whole-number float such as 256 prints with no
                // decimal part, which is what lets the purchase methods int.Parse the label.
                float upgradeprice = Mathf.Pow(2, nextLevel);
                fireRateText.text = upgradeprice.ToString();
            }
            else if (PlayerPrefs.GetInt("FireRate") >= 8)
            {
                // Clamps any stored value above the cap back to 8 before showing Full, so later
                // comparisons see exactly 8.
                PlayerPrefs.SetInt("FireRate", 8);
                fireRateText.text = "Full";
            }
        }
        // Zoom is priced by the same 2-to-the-next-level rule.
        if (PlayerPrefs.HasKey("Zoom"))
        {
            if (PlayerPrefs.GetInt("Zoom") < 8)
            {
                int nextLevel = PlayerPrefs.GetInt("Zoom") + 1;
                float upgradeprice = Mathf.Pow(2, nextLevel);
                zoomText.text = upgradeprice.ToString();
            }
            else if (PlayerPrefs.GetInt("Zoom") >= 8)
            {
                PlayerPrefs.SetInt("Zoom", 8);
                zoomText.text = "Full";
            }
        }
        // Recoil is priced by the same rule.
        if (PlayerPrefs.HasKey("Recoil"))
        {
            if (PlayerPrefs.GetInt("Recoil") < 8)
            {
                int nextLevel = PlayerPrefs.GetInt("Recoil") + 1;
                float upgradeprice = Mathf.Pow(2, nextLevel);
                recoilText.text = upgradeprice.ToString();
            }
            else if (PlayerPrefs.GetInt("Recoil") >= 8)
            {
                PlayerPrefs.SetInt("Recoil", 8);
                recoilText.text = "Full";
            }
        }
    }


    /// <summary>
    /// Second-gun counterpart of Upgrades. It writes 2 raised to the next level into fireRateText2,
    /// zoomText2 and recoilText2, or Full at level 8, for keys that already exist.
    /// </summary>
    public void Upgrades2()
    {
        if (PlayerPrefs.HasKey("FireRate2"))
        {

            if (PlayerPrefs.GetInt("FireRate2") < 8)
            {
                int nextLevel = PlayerPrefs.GetInt("FireRate2") + 1;
                float upgradeprice = Mathf.Pow(2, nextLevel);
                fireRateText2.text = upgradeprice.ToString();
            }
            else if (PlayerPrefs.GetInt("FireRate2") >= 8)
            {
                // Clamps the second gun's fire-rate level to 8 before showing Full.
                PlayerPrefs.SetInt("FireRate2", 8);
                fireRateText2.text = "Full";
            }
        }
        if (PlayerPrefs.HasKey("Zoom2"))
        {
            if (PlayerPrefs.GetInt("Zoom2") < 8)
            {
                int nextLevel = PlayerPrefs.GetInt("Zoom2") + 1;
                float upgradeprice = Mathf.Pow(2, nextLevel);
                zoomText2.text = upgradeprice.ToString();
            }
            else if (PlayerPrefs.GetInt("Zoom2") >= 8)
            {
                PlayerPrefs.SetInt("Zoom2", 8);
                zoomText2.text = "Full";
            }
        }
        if (PlayerPrefs.HasKey("Recoil2"))
        {
            if (PlayerPrefs.GetInt("Recoil2") < 8)
            {
                int nextLevel = PlayerPrefs.GetInt("Recoil2") + 1;
                float upgradeprice = Mathf.Pow(2, nextLevel);
                recoilText2.text = upgradeprice.ToString();
            }
            else if (PlayerPrefs.GetInt("Recoil2") >= 8)
            {
                PlayerPrefs.SetInt("Recoil2", 8);
                recoilText2.text = "Full";
            }
        }
    }




    /// <summary>
    /// Button handler that performs the same panel swap as Escape on the upgrade panel.
    /// </summary>
    public void UpgradeBack()
    {
        SoundClick();
        upgradePanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    /// <summary>
    /// Closes the panel that RemoveAds opened and returns to the main panel.
    /// </summary>
    public void RemoveAdsBack()
    {
        SoundClick();
        removeAdsPanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    /// <summary>
    /// Erases every PlayerPrefs key, including DeleteOld and Gun2Bought, and reloads the current
    /// scene. The new Start then runs DeleteOldData again, reseeds 2 coins, resets every stat to
    /// level 0, and shows the second gun as unowned.
    /// </summary>
    public void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Overwrites the balance with 20000 rather than adding to it. It then reloads the scene so
    /// Start rebuilds every label from PlayerPrefs.
    /// </summary>
    public void AddMoney()
    {
        PlayerPrefs.SetInt("Money", 20000);
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Plays through the AudioSource on this GameObject, reached via the component's audio
    /// property. PlayOneShot lets the clip overlap any sound already playing on that source.
    /// </summary>
    public void SoundError()
    {
        audio.PlayOneShot(errorSound);
    }
    /// <summary>
    /// Click feedback used by the navigation handlers and by successful purchases, played on the
    /// same source as the error sound.
    /// </summary>
    public void SoundClick()
    {
        audio.PlayOneShot(clickSound);
    }

    /// <summary>
    /// Flips which gun is displayed. Whenever Gun1 is not active, including when neither gun is,
    /// the result is Gun1 shown and Gun2 hidden.
    /// </summary>
    public void Next()
    {
        if (Gun1.activeInHierarchy)
        {
            Gun1.SetActive(false);
            Gun2.SetActive(true);
        }
        else
        {
            Gun1.SetActive(true);
            Gun2.SetActive(false);
        }
    }

    /// <summary>
    /// Buys the second gun from the shared balance. For example, with 600 coins and a gunPrice of
    /// 500, 100 coins are stored, Gun2Bought becomes 1, and CheckGunBought swaps the buy widget for
    /// the upgrade widget.
    /// </summary>
    public void BuyGun()
    {
        // Refused only when the price is strictly above the balance, so an exact balance is enough
        // to buy.
        if (gunPrice > PlayerPrefs.GetInt("Money"))
        {
            print("NoMoney");
            SoundError();
        }
        else
        {
            int money = PlayerPrefs.GetInt("Money");
            money = money - gunPrice;
            PlayerPrefs.SetInt("Money", money);
            // The ownership flag persists, so CheckGunBought in every later Start keeps showing
            // the upgrade widget.
            PlayerPrefs.SetInt("Gun2Bought", 1);
            Moneytext.text = money.ToString();
            CheckGunBought();
        }
    }
    /// <summary>
    /// Opens the remove-ads panel in place of the main panel. RemoveAdsBack reverses this.
    /// </summary>
    public void RemoveAds()
    {
        SoundClick();
        removeAdsPanel.SetActive(true);
        mainPanel.SetActive(false);
    }

    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void Proceed()
    {
        SoundClick();
    }

    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void Restore()
    {
        SoundClick();
    }

    /// <summary>
    /// Logs the restore and writes ShowAds as 0. The success argument is not consulted, so the same
    /// write happens on either outcome.
    /// </summary>
    void onTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
        PlayerPrefs.SetInt("ShowAds", 0);
    }
}
