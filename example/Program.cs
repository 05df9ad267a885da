// The start: Unity's part and no more. It loads scene 0, runs the frames, and turns typed
// commands into the taps, keys, animation events and deaths that Unity would deliver.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// One frame is 0.02 s, so wait 1 runs 50 frames.
	/// </summary>
	public const float frame = 0.02f;

	public static void Main ()
	{
		// Preferences are kept in this file between runs. They are written back only by the Save
		// after the loop.
		PlayerPrefs.UseFile ("playerprefs.txt");
		Start (0);
		Console.WriteLine ("Commands: show, send OBJECT METHOD, key escape, wait SECONDS, kill OBJECT, text OBJECT VALUE, quit");
		string line;
		// Input ends at end-of-stream or at a line that trims to quit. Either way the loop falls
		// through to the save.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Command (line);
			} catch (Exception e) {
				// The inner exception's message is shown when there is one, so a wrapped failure
				// reports its cause. One bad command never ends the loop.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
		PlayerPrefs.Save ();
	}

	// Loads a scene and runs its first frame, as the player does with scene 0 at launch.
	public static void Start (int scene)
	{
		// The builder must be set before Load, which uses it to build the scene's objects.
		Engine.sceneBuilder = Scenes.Build;
		Engine.Load (scene);
		Engine.Step (frame);
	}

	// One typed command; each but show is followed by a frame, so that its result is seen.
	public static void Command (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// The key is the first word plus the word count, so "send 3" means send with exactly an
		// object and a method. Extra or missing words make the command unknown.
		string command = words [0] + " " + words.Length;
		if (line.Trim () == "show") {
			Show ();
			return;
		}
		if (command == "wait 2" && float.TryParse (words [1], out float seconds)) {
			// The frame count is rounded with Math.Round's default to-even rule. 0.05 s gives 2.5,
			// which becomes 2 frames; 0.07 s gives 3.5, which becomes 4.
			for (int i = 0; i < Math.Round (seconds / frame); i++)
				Engine.Step (frame);
			return;
		}
		if (command != "send 3" && command != "kill 2" && command != "text 3" && line.Trim () != "key escape") {
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		// For "key escape" this looks up an object named escape, and the result is not used.
		var target = Find (words [1]);
		if (words [0] == "key")
			Engine.Press (KeyCode.Escape);
		else if (target == null || (words [0] == "text" && target.GetComponent<Text> () == null)) {
			Console.WriteLine (target == null ? "no active object named " + words [1] : words [1] + " has no text");
			return;
		} else if (words [0] == "send")
			target.SendMessage (words [2]);
		else if (words [0] == "kill")
			target.SetActive (false);
		else
			target.GetComponent<Text> ().text = words [2];
		Engine.Step (frame);
	}

	public static GameObject Find (string name)
	{
		// Only active objects match. With duplicate names, the first one in Engine.objects wins.
		return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel + ":");
		// Only roots are walked here; the recursive Show reaches the children.
		foreach (var gameObject in Engine.objects.Where (o => o.transform.parent == null))
			Show (gameObject, "  ");
		Console.WriteLine ("volume " + AudioListener.volume + ", time scale " + Time.timeScale);
		Console.WriteLine ("prefs: " + PlayerPrefs.Listing ());
	}

	// An active object, with what a player would see of it, and its active children below it.
	static void Show (GameObject gameObject, string indent)
	{
		// An inactive object hides its whole subtree, children included.
		if (!gameObject.activeSelf)
			return;
		var line = indent + gameObject.name;
		var text = gameObject.GetComponent<Text> ();
		if (text != null)
			line += " \"" + text.text + "\"";
		var audio = gameObject.GetComponent<AudioSource> ();
		if (audio != null && audio.isPlaying)
			line += " playing " + audio.clip.name + " at " + audio.time.ToString ("0.0") + " s";
		if (audio != null && audio.lastOneShot != null)
			line += " played " + audio.lastOneShot.name;
		// Clearing lastOneShot makes each one-shot sound appear in a single show only.
		if (audio != null)
			audio.lastOneShot = null;
		// A position at the origin is left out to keep lines short.
		if (!gameObject.transform.position.Equals (new Vector3 ()))
			line += " at " + gameObject.transform.position;
		var body = gameObject.GetComponent<Rigidbody> ();
		if (body != null)
			line += body.useGravity ? " gravity on" : " gravity off";
		var banner = gameObject.GetComponent<GUITexture> ();
		if (banner != null)
			line += " alpha " + banner.color.a.ToString ("0.00");
		Console.WriteLine (line);
		foreach (Transform child in gameObject.transform)
			Show (child.gameObject, indent + "  ");
	}
}
