/*
 * Each test loads the menu, scene 0, with chosen prefs, sends clicks and manager methods through
 * the host's commands, and reads texts, panels, prefs and audio back. Some tests call
 * Game.Start(0) again to see what a second launch makes of the prefs left behind, since Start
 * loads without clearing them, unlike Play.Scene. Expected prices and money follow from the saved
 * numbers: a first upgrade costs 2, each price doubles, and the second gun costs 100.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 1-9 of shared/jobs.md, in the menu scene, then the rules they rest on.
public class MenuTests
{
	[Fact]
	public void MenuStartWipesAnOldSaveOnceAndShowsTheNewOne ()
	{
		// Money=500 without DeleteOld is expected to be wiped at the first start to a new save of
		// 2 money and zeroed stats, with every first price at 2.
		Play.Scene (0, "Money=500", "FireRate=3");
		Assert.Equal ("2", Play.Text ("MoneyText"));
		Assert.Equal (0, PlayerPrefs.GetInt ("FireRate"));
		Assert.True (Play.Get ("FireRateBar0").activeSelf);
		foreach (var price in new[] { "FireRatePrice", "ZoomPrice", "RecoilPrice", "FireRate2Price", "Zoom2Price", "Recoil2Price" })
			Assert.Equal ("2", Play.Text (price));
		Assert.Equal ("100", Play.Text ("GunPrice"));
		Assert.True (Play.Get ("GunBuyPanel").activeSelf);
		Assert.False (Play.Get ("Gun2Upgrades").activeSelf);
		// 25 frames in, the music plays and the loading screen still shows; after 230 more frames,
		// about 5.1 s in all, it has closed and an ad line has printed.
		Play.Run ("wait 0.5");
		Assert.Equal ("menu", Play.Playing ("MenuMusic"));
		Assert.True (Play.Shown ("LoadingScreen"));
		Assert.Contains ("ad: Heyzap", Play.Run ("wait 4.6"));
		Assert.False (Play.Shown ("LoadingScreen"));

		// The new save is already in place, so this second start is expected to keep the 50 set
		// here rather than wipe again.
		PlayerPrefs.SetInt ("Money", 50);
		Game.Start (0);
		Assert.Equal ("50", Play.Text ("MoneyText"));
	}

	[Fact]
	public void MenuButtonsShowTheirPanels ()
	{
		Play.Scene (0);
		Play.Run ("send UpgradeButton OnClick");
		Assert.True (Play.Shown ("UpgradePanel"));
		Assert.False (Play.Shown ("MainPanel"));
		// Heard clears lastOneShot, so each check sees only the sound played since the last read.
		Assert.Equal ("click", Play.Heard ("Manager"));
		Play.Run ("send Manager UpgradeBack", "send RemoveAds OnClick");
		Assert.False (Play.Shown ("UpgradePanel"));
		Assert.True (Play.Shown ("RemoveAdsPanel"));
		Play.Run ("send Manager RemoveAdsBack");
		Assert.True (Play.Shown ("MainPanel"));
		Assert.False (Play.Shown ("RemoveAdsPanel"));
		Play.Run ("send Manager RemoveAds");
		Assert.True (Play.Shown ("RemoveAdsPanel"));
		foreach (var method in new[] { "Proceed", "Restore" }) {
			// This first read drops any earlier click, so the next assert sees only this method's
			// sound.
			Play.Heard ("Manager");
			Play.Run ("send Manager " + method);
			Assert.Equal ("click", Play.Heard ("Manager"));
		}
		Play.Run ("send Manager RemoveAdsBack", "send ShareButton OnClick");
		Assert.Equal ("click", Play.Heard ("Manager"));
		// The More button's link shows up through the stub's printed open URL line.
		Assert.Contains ("open URL: itms-apps://", Play.Run ("send MoreButton OnClick"));

		// Each button is clicked in a freshly started menu; for MoreButtom only the main panel's
		// hiding is checked, as no panel is paired with it.
		var panels = new Dictionary<string, string> { { "PlayButton", "LevelPanel" }, { "HelpButton", "HelpPanel" }, { "MoreButtom", "MainPanel" } };
		foreach (var button in panels) {
			Game.Start (0);
			Play.Run ("send " + button.Key + " OnClick");
			Assert.False (Play.Shown ("MainPanel"));
			if (button.Value != "MainPanel")
				Assert.True (Play.Shown (button.Value));
		}
	}

	[Fact]
	public void SoundSwitchIsSavedAndAppliedAtTheNextStart ()
	{
		Play.Scene (0);
		// Sound off sets the volume to 0 and saves Sound as 1; resetting the volume to 1 before
		// the restart shows that the next start applies the saved value itself.
		Play.Run ("send SoundButton OnClick");
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Play.Shown ("SoundOffButton"));
		Assert.False (Play.Shown ("SoundButton"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));

		AudioListener.volume = 1;
		Game.Start (0);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Play.Shown ("SoundOffButton"));
		Play.Run ("send SoundOffButton OnClick");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Play.Shown ("SoundButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void BackKeyOpensTheQuitPanelAndLeavesTheOthers ()
	{
		Play.Scene (0);
		// The engine adds frame time only to playing sources, so the music's time near 2 s after
		// resuming shows the second spent on the quit panel did not advance it.
		Play.Run ("wait 2.5");
		Assert.Contains ("ad: StartApp", Play.Run ("key escape"));
		Assert.True (Play.Shown ("QuitPanel"));
		Assert.False (Play.Shown ("MainPanel"));
		Assert.Null (Play.Playing ("MenuMusic"));
		Play.Run ("wait 1", "key escape");
		Assert.False (Play.Shown ("QuitPanel"));
		Assert.True (Play.Shown ("MainPanel"));
		Assert.Equal ("menu", Play.Playing ("MenuMusic"));
		Assert.InRange (Play.Get ("MenuMusic").GetComponent<AudioSource> ().time, 1.9f, 2.1f);

		var panels = new Dictionary<string, string> { { "HelpButton", "HelpPanel" }, { "PlayButton", "LevelPanel" }, { "UpgradeButton", "UpgradePanel" } };
		foreach (var button in panels) {
			// Each panel opened from the main panel is expected to close back to it on the back
			// key.
			Play.Run ("send " + button.Key + " OnClick", "key escape");
			Assert.False (Play.Shown (button.Value));
			Assert.True (Play.Shown ("MainPanel"));
		}
	}

	[Theory]
	[InlineData ("FireRate", "FireRate", "FireRateBar", "FireRatePrice")]
	[InlineData ("ZoomRate", "Zoom", "ZoomBar", "ZoomPrice")]
	[InlineData ("RecoilRate", "Recoil", "RecoilBar", "RecoilPrice")]
	[InlineData ("FireRate2", "FireRate2", "FireRate2Bar", "FireRate2Price")]
	[InlineData ("ZoomRate2", "Zoom2", "Zoom2Bar", "Zoom2Price")]
	[InlineData ("RecoilRate2", "Recoil2", "Recoil2Bar", "Recoil2Price")]
	public void UpgradeRaisesTheStatAndPaysItsPrice (string method, string stat, string bar, string price)
	{
		// DeleteOld=1 stops the start from wiping the save, so Money=10 survives; a first level of
		// any stat costs 2, leaving 8, and the next price reads 4.
		Play.Scene (0, "DeleteOld=1", "Money=10");
		Play.Run ("send Manager " + method);
		Assert.Equal (1, PlayerPrefs.GetInt (stat));
		Assert.Equal (8, PlayerPrefs.GetInt ("Money"));
		Assert.Equal ("8", Play.Text ("MoneyText"));
		Assert.True (Play.Get (bar + "1").activeSelf);
		Assert.False (Play.Get (bar + "0").activeSelf);
		Assert.Equal ("4", Play.Text (price));
	}

	[Fact]
	public void BuyingGunTwoPaysAndShowsItsUpgrades ()
	{
		Play.Scene (0, "DeleteOld=1", "Money=150");
		// Next pages to the second gun; BuyGun then pays 100 of 150, leaving 50.
		Play.Run ("send UpgradeButton OnClick", "send Manager Next");
		Assert.True (Play.Shown ("Gun2"));
		Assert.False (Play.Shown ("Gun1"));
		Play.Run ("send Manager BuyGun");
		Assert.Equal (50, PlayerPrefs.GetInt ("Money"));
		Assert.Equal ("50", Play.Text ("MoneyText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun2Bought"));
		Assert.False (Play.Shown ("GunBuyPanel"));
		Assert.True (Play.Shown ("Gun2Upgrades"));
		Play.Run ("send Manager Next");
		Assert.True (Play.Shown ("Gun1"));
		Assert.False (Play.Shown ("Gun2"));

		// The second launch is expected to read the saved Gun2Bought and show the upgrades instead
		// of the buy panel.
		Game.Start (0);
		Assert.True (Play.Get ("Gun2Upgrades").activeSelf);
		Assert.False (Play.Get ("GunBuyPanel").activeSelf);
	}

	[Fact]
	public void LevelListPagesThroughLockedLevelsAndBack ()
	{
		Play.Scene (0);
		Play.Run ("send PlayButton OnClick");
		// With no level flags saved, each of the five Next clicks moves one screen on, from
		// Level1Screen to Level6Screen, and the level shown has its lock button in place of its
		// play button.
		for (int n = 2; n <= 6; n++) {
			Play.Run ("send NextLevel OnClick");
			Assert.False (Play.Shown ("Level" + (n - 1) + "Screen"));
			Assert.True (Play.Shown ("Level" + n + "Screen"));
			Assert.True (Play.Shown ("Lock" + n + "Button"));
			Assert.False (Play.Shown ("Level" + n));
		}
		Play.Run ("send NextLevel OnClick");
		Assert.True (Play.Shown ("MoreLevels"));
		Assert.False (Play.Shown ("NextLevel"));
		// Going back to screen 6 and tapping its lock opens the locked panel.
		Play.Run ("send PreLevel OnClick", "send Lock6Button OnClick");
		Assert.True (Play.Shown ("LockedPanel"));
		for (int n = 5; n >= 1; n--) {
			Play.Run ("send PreLevel OnClick");
			Assert.False (Play.Shown ("Level" + (n + 1) + "Screen"));
			Assert.True (Play.Shown ("Level" + n + "Screen"));
		}
		Assert.True (Play.Shown ("Level1"));
		Assert.False (Play.Shown ("PreLevel"));
	}

	[Fact]
	public void LevelButtonLoadsItsLevel ()
	{
		Play.Scene (0);
		// LoadLevel only sets Engine.pendingLevel, and the Step that follows the same send loads
		// scene 1 and runs its first frame, so the level's manager already plays its start clip.
		Play.Run ("send PlayButton OnClick", "send Level1 OnClick");
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Play.Get ("Level1").GetComponent<Level1> ());
		Assert.Equal ("start", Play.Playing ("Manager"));
	}

	[Fact]
	public void AddMoneyAndDeleteAllReloadTheMenu ()
	{
		Play.Scene (0, "DeleteOld=1", "2ndLevel=1");
		// AddMoney is expected to raise the money to 20000, and DeleteAll to return to a new save
		// of 2 without the level flag.
		Play.Run ("send Manager AddMoney");
		Assert.Equal ("20000", Play.Text ("MoneyText"));
		Play.Run ("send Manager DeleteAll");
		Assert.Equal ("2", Play.Text ("MoneyText"));
		Assert.False (PlayerPrefs.HasKey ("2ndLevel"));
	}

	// The rules: prices double to 256, then "Full" at 8; without money nothing changes.
	[Fact]
	public void UpgradePriceDoublesUntilFullAndNeedsTheMoney ()
	{
		Play.Scene (0, "DeleteOld=1", "Money=2");
		// The first purchase spends the only 2; the second fails with the error sound, leaving the
		// stat at 1 and the price at 4.
		Play.Run ("send Manager FireRate", "send Manager FireRate");
		Assert.Equal ("error", Play.Heard ("Manager"));
		Assert.Equal (1, PlayerPrefs.GetInt ("FireRate"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Money"));
		Assert.Equal ("4", Play.Text ("FireRatePrice"));

		PlayerPrefs.SetInt ("Money", 1000);
		var prices = new List<string> ();
		// Seven purchases at 4, 8, 16, 32, 64, 128 and 256 cost 508 and raise the stat from 1 to
		// 8, where the price reads Full.
		for (int i = 0; i < 7; i++) {
			Play.Run ("send Manager FireRate");
			prices.Add (Play.Text ("FireRatePrice"));
		}
		Assert.Equal (new[] { "8", "16", "32", "64", "128", "256", "Full" }, prices);
		Assert.True (Play.Get ("FireRateBar8").activeSelf);
		Assert.Equal (1000 - 508, PlayerPrefs.GetInt ("Money"));
		// At level 8 a further purchase plays the error sound and charges nothing.
		Play.Run ("send Manager FireRate");
		Assert.Equal ("error", Play.Heard ("Manager"));
		Assert.Equal (8, PlayerPrefs.GetInt ("FireRate"));
		Assert.Equal (1000 - 508, PlayerPrefs.GetInt ("Money"));
	}

	[Fact]
	public void BuyingGunTwoWithoutTheMoneyChangesNothing ()
	{
		Play.Scene (0);
		// The default 2 money is below the gun's 100, so the buy fails and nothing is saved.
		Play.Run ("send Manager BuyGun");
		Assert.Equal ("error", Play.Heard ("Manager"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Money"));
		Assert.False (PlayerPrefs.HasKey ("Gun2Bought"));
		Assert.True (Play.Get ("GunBuyPanel").activeSelf);
	}

	[Fact]
	public void UnlockedLevelsShowTheirPlayButtons ()
	{
		// All five level flags are saved, so every later level is expected to show its play button
		// in place of its lock, both paging forward and back.
		Play.Scene (0, "2ndLevel=1", "3rdLevel=1", "4thLevel=1", "5thLevel=1", "6thLevel=1");
		Play.Run ("send PlayButton OnClick");
		for (int n = 2; n <= 6; n++) {
			Play.Run ("send NextLevel OnClick");
			Assert.True (Play.Shown ("Level" + n));
			Assert.False (Play.Shown ("Lock" + n + "Button"));
		}
		Play.Run ("send NextLevel OnClick");
		for (int n = 6; n >= 2; n--) {
			Play.Run ("send PreLevel OnClick");
			Assert.True (Play.Shown ("Level" + n));
			Assert.False (Play.Shown ("Lock" + n + "Button"));
		}
		Play.Run ("send Level2 OnClick");
		Assert.Equal (2, Application.loadedLevel);
	}
}
