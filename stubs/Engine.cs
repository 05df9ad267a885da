// Stand-in for the Unity player's frame loop, the one host-facing part of the Unity stand-in:
// the host (example/) hands in its scene builder, loads a scene, presses keys and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float secondsLeft;
		}

		public static Action<int> sceneBuilder;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static int pendingLevel = -1;
		internal static int frameCount;
		static KeyCode pressed;

		public static void Load (int level)
		{
			pendingLevel = -1;
			objects.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			Application.loadedLevel = level;
			sceneBuilder (level);
		}

		public static void Press (KeyCode key) { pressed = key; }

		// One frame of the given length: a pending scene load, Awake and Start for behaviours that are
		// new and active, Update, then due Invokes and coroutines, all on scaled time; playing audio runs on
		// unscaled time.
		public static void Step (float seconds)
		{
			if (pendingLevel >= 0)
				Load (pendingLevel);
			frameCount++;
			Input.down = pressed;
			pressed = KeyCode.None;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var audio in objects.SelectMany (o => o.components.OfType<AudioSource> ()).Where (a => a.isPlaying))
				audio.time += seconds;
			// Each behaviour's Start runs before the next behaviour's Awake. Unity runs the Awake
			// of every scene object before any Start.
			foreach (var behaviour in ActiveBehaviours ().Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Awake");
				Call (behaviour, "Start");
			}
			foreach (var behaviour in ActiveBehaviours ())
				Call (behaviour, "Update");
			foreach (var invocation in invokes.ToList ()) {
				invocation.secondsLeft -= Time.deltaTime;
				if (invocation.secondsLeft > 0)
					continue;
				invokes.Remove (invocation);
				if (objects.Contains (invocation.owner.gameObject))
					Call (invocation.owner, invocation.method);
			}
			foreach (var coroutine in coroutines.ToList ()) {
				if (!coroutine.owner.gameObject.activeInHierarchy || !objects.Contains (coroutine.owner.gameObject))
					coroutine.done = true;
				else if (coroutine.frame < frameCount && Due (coroutine))
					coroutine.Advance ();
				if (coroutine.done)
					coroutines.Remove (coroutine);
			}
			Input.down = KeyCode.None;
		}

		static bool Due (Coroutine coroutine)
		{
			if (coroutine.wait is WaitForSeconds)
				return (coroutine.secondsLeft -= Time.deltaTime) <= 0;
			if (coroutine.wait is Coroutine inner)
				return inner.done;
			return true;
		}

		static List<MonoBehaviour> ActiveBehaviours ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// A method of any visibility that takes no parameters, as Unity's messages find them.
		internal static MethodInfo Method (object target, string methodName)
		{
			return target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}

		internal static object Call (object target, string methodName)
		{
			return Method (target, methodName)?.Invoke (target, null);
		}
	}
}
