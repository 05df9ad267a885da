/*
 * Each test loads a level scene through Play.Scene with fresh prefs, drives it with the console
 * host's commands, and reads object activity, clips, prefs and time scale back from
 * Engine.objects. Each command except show or wait runs one 0.02 s frame, and wait runs seconds /
 * 0.02 frames, rounded, so wait 1.5 is 75 frames. Engine and prefs are static, so each test starts
 * from Play.Scene, which clears prefs and resets time scale and volume.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 10-17 of shared/jobs.md, in the level scenes, then the rules they rest on.
public class LevelTests
{
	// Counts the messages that the manager sends to every object.
	class Probe : MonoBehaviour
	{
		public int paused, resumed;
		void OnPauseGame () { paused++; }
		void OnResumeGame () { resumed++; }
	}

	/// <summary>
	/// Twelve commands, kill Enemy1 to kill Enemy12; the scene 2 test runs them all to clear every
	/// wave in one call.
	/// </summary>
	static readonly string[] allKills = Enumerable.Range (1, 12).Select (n => "kill Enemy" + n).ToArray ();

	static Vector3 Position (string name)
	{
		return Play.Get (name).transform.position;
	}

	[Fact]
	public void LevelStartsWaveOneWithItsBanner ()
	{
		// Gun2Bought is saved before the load, so the switch weapon panel is expected at start;
		// WithoutGunTwoTheSwitchPanelStaysHidden checks the case without it.
		Play.Scene (1, "Gun2Bought=1");
		Assert.Equal ("start", Play.Playing ("Manager"));
		Assert.True (Play.Shown ("Wave1"));
		Assert.True (Play.Shown ("Banner1"));
		Assert.False (Play.Shown ("Wave2"));
		Assert.True (Play.Shown ("SwitchWeaponPanel"));
	}

	[Fact]
	public void ClearingAWaveStartsTheNext ()
	{
		Play.Scene (1);
		var fps = Play.Get ("Player").GetComponent<FPSInputController> ();
		// The start clip is paused first, so the final assert proves wave two starts it again
		// rather than finding it still playing from the load.
		Play.Get ("Manager").GetComponent<AudioSource> ().Pause ();
		// Kill deactivates an enemy, and EnemyCount counts only active children, so two of three
		// dead leaves one and wave one stays.
		Play.Run ("kill Enemy1", "kill Enemy2");
		Assert.True (Play.Shown ("Wave1"));
		Assert.False (fps.check);
		Play.Run ("kill Enemy3");
		Assert.False (Play.Shown ("Wave1"));
		Assert.True (Play.Shown ("Wave2"));
		Assert.True (Play.Shown ("Banner2"));
		Assert.True (fps.check);
		Assert.Equal ("start", Play.Playing ("Manager"));
	}

	[Fact]
	public void ClearingTheFourthWaveCompletesTheLevelOnce ()
	{
		Play.Scene (2, "Money=10");
		var probe = Play.Get ("Player").AddComponent<Probe> ();
		// The earnings come from MoneyText, so 7 on it and 10 saved should give 17 once the last
		// wave is cleared.
		Play.Run ("text MoneyText 7");
		Assert.Contains ("ad: Heyzap", Play.Run (allKills));
		Assert.Equal (17, PlayerPrefs.GetInt ("Money"));
		// Clearing scene 2 is expected to set the third level's flag and not one for the level
		// itself.
		Assert.Equal (1, PlayerPrefs.GetInt ("3rdLevel"));
		Assert.False (PlayerPrefs.HasKey ("2ndLevel"));
		Assert.True (Play.Shown ("LevelCompletePanel"));
		Assert.False (Play.Shown ("HUD"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, probe.paused);

		// Time scale is 0 now, so each of the 50 frames of wait 1 has a deltaTime of 0; the back
		// key afterwards must not show an ad, pay again, send a second pause or open the pause
		// panel.
		Assert.DoesNotContain ("ad:", Play.Run ("wait 1", "key escape"));
		Assert.Equal (17, PlayerPrefs.GetInt ("Money"));
		Assert.Equal (1, probe.paused);
		Assert.False (Play.Shown ("PausePanel"));
	}

	[Fact]
	public void GameOverAddsTheMoneyAndStops ()
	{
		Play.Scene (1, "Money=10");
		// 5 on MoneyText plus the 10 saved gives the 15 checked next.
		Assert.Contains ("ad: Heyzap", Play.Run ("text MoneyText 5", "send Manager GameOver"));
		Assert.Equal (15, PlayerPrefs.GetInt ("Money"));
		Assert.True (Play.Shown ("GameOverPanel"));
		Assert.False (Play.Shown ("PauseButton1"));
		Assert.Equal (0, Time.timeScale);
		Assert.Null (Play.Playing ("Manager"));

		// A second GameOver and a back press must leave the money at 15 and open no pause panel.
		Play.Run ("send Manager GameOver", "key escape");
		Assert.Equal (15, PlayerPrefs.GetInt ("Money"));
		Assert.False (Play.Shown ("PausePanel"));
	}

	[Fact]
	public void BackKeyPausesAndResumes ()
	{
		Play.Scene (1, "Gun2Bought=1");
		var probe = Play.Get ("Player").AddComponent<Probe> ();
		// The first press pauses: time scale 0, HUD parts hidden, the manager's clip paused and
		// one pause message counted.
		Assert.Contains ("ad: AdMob", Play.Run ("key escape"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Shown ("PausePanel"));
		Assert.False (Play.Shown ("HealthBar"));
		Assert.False (Play.Shown ("PauseButton1"));
		Assert.False (Play.Shown ("SwitchWeaponPanel"));
		Assert.Null (Play.Playing ("Manager"));
		Assert.Equal (1, probe.paused);

		// The second press resumes: the HUD returns, the same start clip is unpaused and one
		// resume message is counted.
		Play.Run ("key escape");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Play.Shown ("PausePanel"));
		Assert.True (Play.Shown ("HealthBar"));
		Assert.True (Play.Shown ("PauseButton1"));
		Assert.True (Play.Shown ("SwitchWeaponPanel"));
		Assert.Equal ("start", Play.Playing ("Manager"));
		Assert.Equal (1, probe.resumed);

		// Once the start sound has ended, a pause and resume leave it silent.
		Play.Get ("Manager").GetComponent<AudioSource> ().isPlaying = false;
		// Clearing isPlaying by hand leaves the stub's paused flag false, so Pause records nothing
		// and UnPause sets isPlaying back to false.
		Play.Run ("key escape", "key escape");
		Assert.Null (Play.Playing ("Manager"));
	}

	[Fact]
	public void HelicopterDropsTheFirstWave ()
	{
		Play.Scene (5);
		Assert.True (Play.Shown ("Heli"));
		Assert.False (Play.Shown ("Wave1"));
		// After 50 frames the helicopter is expected within half a unit of x = -32.
		Play.Run ("wait 1");
		Assert.InRange (Position ("Heli").x, -32.5f, -31.5f);
		var heli = Position ("Heli");
		// Each ActiveEnemyNumber is expected to bring out the next enemy at the helicopter's
		// current position; Equal compares the Vector3 fields exactly.
		Play.Run ("send Heli ActiveEnemyNumber");
		Assert.True (Play.Get ("Enemy1").activeSelf);
		Assert.Equal (heli, Position ("Enemy1"));
		// Only Enemy1 receives Parachute, so only its body is expected to have gravity on.
		Play.Run ("send Heli ActiveEnemyNumber", "send Heli ActiveEnemyNumber", "send Heli ActiveEnemy", "send Enemy1 Parachute", "send Heli DisableThis");
		Assert.True (Play.Shown ("Wave1"));
		Assert.True (Play.Shown ("Enemy3"));
		Assert.True (Play.Shown ("Banner1"));
		Assert.False (Play.Shown ("Wave2"));
		Assert.True (Play.Get ("Enemy1").GetComponent<Rigidbody> ().useGravity);
		Assert.False (Play.Get ("Enemy2").GetComponent<Rigidbody> ().useGravity);
		Assert.False (Play.Shown ("Heli"));
	}

	[Fact]
	public void WaveBannerFadesInThenOutAndGoes ()
	{
		Play.Scene (1);
		var banner = Play.Get ("Banner1").GetComponent<GUITexture> ();
		// 75 frames in, the fade-in is expected about halfway, at alpha near 0.5; 1.6 s later it
		// is near 1, and 3.1 s after that the banner is removed from Engine.objects, not only
		// deactivated.
		Play.Run ("wait 1.5");
		Assert.InRange (banner.color.a, 0.4f, 0.6f);
		Play.Run ("wait 1.6");
		Assert.InRange (banner.color.a, 0.9f, 1f);
		Play.Run ("wait 3.1");
		Assert.DoesNotContain (banner.gameObject, Engine.objects);
	}

	[Fact]
	public void AlertSoundAndActionCamera ()
	{
		Play.Scene (1);
		// The send runs one frame and wait 1.9 runs 95, so 1.92 s in the start clip still plays;
		// 10 more frames, at 2.12 s, the fire clip is expected.
		Play.Run ("send Manager PlaySound", "wait 1.9");
		Assert.Equal ("start", Play.Playing ("Manager"));
		Play.Run ("wait 0.2");
		Assert.Equal ("fire", Play.Playing ("Manager"));
		Play.Run ("send Manager SoundOff");
		Assert.Equal ("start", Play.Playing ("Manager"));
		Play.Run ("send Manager ActCam");
		Assert.False (Play.Shown ("ActionCamera"));
	}

	// The rules the jobs rest on.
	[Fact]
	public void WithoutGunTwoTheSwitchPanelStaysHidden ()
	{
		Play.Scene (1);
		Assert.False (Play.Shown ("SwitchWeaponPanel"));
		Play.Run ("key escape", "key escape");
		Assert.False (Play.Shown ("SwitchWeaponPanel"));
	}

	[Fact]
	public void WithoutASavedMoneyNothingIsAdded ()
	{
		Play.Scene (1);
		// Play.Scene saved no Money, so GameOver is expected not to create the key at all.
		Play.Run ("text MoneyText 5", "send Manager GameOver");
		Assert.False (PlayerPrefs.HasKey ("Money"));
	}

	[Fact]
	public void HelicopterLoopsItsPathAndLaterTripsStartTheNextWave ()
	{
		Play.Scene (6);
		// 550 frames are expected to bring the helicopter round its path and back near x = -32.
		Play.Run ("wait 11");
		Assert.InRange (Position ("Heli").x, -33f, -31f);
		Play.Run ("send Heli ActiveEnemyNumber", "send Heli ActiveEnemyNumber", "send Heli ActiveEnemyNumber", "send Heli ActiveEnemy", "send Heli DisableThis");
		// With wave one dead and the helicopter still shown, its next drop and ActiveEnemy are
		// expected to bring wave two.
		Play.Run ("kill Enemy1", "kill Enemy2", "kill Enemy3");
		Assert.True (Play.Shown ("Heli"));
		Play.Run ("send Heli ActiveEnemyNumber", "send Heli ActiveEnemy");
		Assert.True (Play.Shown ("Enemy4"));
		Assert.True (Play.Shown ("Wave2"));
		Assert.False (Play.Shown ("Wave1"));
	}

	[Fact]
	public void BannerWithoutFadeInOnlyFadesOut ()
	{
		Play.Scene (1);
		// With fadeIn off before wave two starts, its banner is expected near full alpha 0.1 s
		// after the wave change and gone from Engine.objects 3.1 s later.
		Play.Get ("Banner2").GetComponent<ImgFadeInOut> ().fadeIn = false;
		Play.Run ("kill Enemy1", "kill Enemy2", "kill Enemy3", "wait 0.1");
		Assert.InRange (Play.Get ("Banner2").GetComponent<GUITexture> ().color.a, 0.9f, 1f);
		Play.Run ("wait 3.1");
		Assert.DoesNotContain (Engine.objects, o => o.name == "Banner2");
	}
}
