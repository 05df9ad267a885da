using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the game as the start does: its scene builders, its commands, its frames.
static class Play
{
	// A new phone: the given saved prefs ("Key=1"), then the scene loaded and its first frame run.
	public static void Scene (int scene, params string[] prefs)
	{
		// Prefs from an earlier test must not leak into this one.
		PlayerPrefs.DeleteAll ();
		foreach (var pref in prefs.Select (p => p.Split ('=')))
			PlayerPrefs.SetInt (pref [0], int.Parse (pref [1]));
		// Tests such as the sound test leave the volume at 0, and this static state outlives the
		// test.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Game.Start (scene);
	}

	// The start's commands; returns what they printed.
	public static string Run (params string[] commands)
	{
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		try {
			foreach (var command in commands)
				Game.Command (command);
		} finally {
			// Restored in finally, so a command that throws leaves the console uncaptured.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static GameObject Get (string name)
	{
		// First throws if no object has the name.
		return Engine.objects.First (o => o.name == name);
	}

	public static bool Shown (string name)
	{
		return Get (name).activeInHierarchy;
	}

	public static string Text (string name)
	{
		return Get (name).GetComponent<Text> ().text;
	}

	// The clip the object's audio source is playing, or null.
	public static string Playing (string name)
	{
		var audio = Get (name).GetComponent<AudioSource> ();
		return audio.isPlaying ? audio.clip.name : null;
	}

	// The one-shot sound the object played last, forgotten once read.
	public static string Heard (string name)
	{
		var audio = Get (name).GetComponent<AudioSource> ();
		var clip = audio.lastOneShot?.name;
		// Cleared so the next read reports only later sounds.
		audio.lastOneShot = null;
		return clip;
	}
}
