// Stand-in for Unity's object model (UnityEngine): a plain replacement with only the members
// that the game's scripts call. It is not Unity; Engine.cs runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object[] FindObjectsOfType (Type type)
		{
			var active = Engine.objects.Where (o => o.activeInHierarchy).ToList ();
			if (type == typeof(GameObject))
				return active.ToArray ();
			return active.SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
		}

		/// <summary>
		/// Removes the object and its children from Engine.objects at once, and ignores anything
		/// that is not a GameObject; Unity delays destruction until after the current Update loop
		/// and also destroys components.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject go) {
				Engine.objects.Remove (go);
				foreach (Transform child in go.transform)
					Destroy (child.gameObject);
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var component in components.ToList ()) {
				var method = Engine.Method (component, methodName);
				if (method == null)
					continue;
				received = true;
				method.Invoke (component, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component, IEnumerable
	{
		/// <summary>
		/// A plain field, so moving a parent leaves its children where they are, unlike Unity,
		/// where position is a world-space property that follows the parent.
		/// </summary>
		public Vector3 position;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal object wait;
		internal float secondsLeft;
		internal int frame;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs the routine up to its next yield and notes what it waits for.
		internal void Advance ()
		{
			frame = Engine.frameCount;
			done = !routine.MoveNext ();
			wait = done ? null : routine.Current;
			if (wait is WaitForSeconds seconds)
				secondsLeft = seconds.seconds;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, secondsLeft = time });
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var coroutine = new Coroutine (this, routine);
			coroutine.Advance ();
			if (!coroutine.done)
				Engine.coroutines.Add (coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}
}
