// Stand-in for the part of the Unity player that runs a game: frames at a fixed time step, the
// mouse, coroutines and scene loads. Scenes are not written: the caller registers a builder for
// each scene index that lays out blank objects, named as the scripts look them up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float deltaTime = 0.02f;
		internal static double time;
		internal static int pendingLevel = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static GameObject pressed;

		/// <summary>What Debug.Log was given, the stand-ins' requests among it.</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>Exceptions in scripts and messages with no receiver: Unity logs them and goes on.</summary>
		public static readonly List<string> errors = new List<string>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeAt;
		}

		/// <summary>A fresh run: no objects, scenes, prefs, input or time.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			scenes.Clear();
			iTween.running.Clear();
			PlayerPrefs.values.Clear();
			log.Clear();
			errors.Clear();
			Input.keys.Clear();
			Input.keysDown.Clear();
			Input.held = Input.down = Input.up = false;
			Screen.showCursor = true;
			pressed = null;
			time = 0;
			pendingLevel = -1;
			Application.loadedLevel = 0;
		}

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame();
		}

		/// <summary>Start for new scripts, the mouse, Update, then the coroutines and tweens that are
		/// due; at the end, what was destroyed goes and a requested scene is loaded.</summary>
		public static void Frame()
		{
			time += deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToArray())
			{
				b.started = true;
				Invoke(b, "Start", null);
			}
			DeliverMouse();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToArray())
				if (b && b.gameObject.activeInHierarchy) Invoke(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (time >= r.wakeAt - 1e-6) Step(r);
			iTween.Tick(deltaTime);
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel >= 0) Load();
			Input.down = Input.up = false;
			Input.keysDown.Clear();
		}

		public static void MouseDown(Vector3 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.held = Input.down = true;
		}

		public static void MouseMove(Vector3 screenPosition) { Input.mousePosition = screenPosition; }

		public static void MouseUp()
		{
			Input.held = false;
			Input.up = true;
		}

		public static void Key(KeyCode key, bool held)
		{
			if (!held) Input.keys.Remove(key);
			else if (Input.keys.Add(key)) Input.keysDown.Add(key);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
		}

		/// <summary>The topmost active object whose BoxCollider holds the pointer gets OnMouseDown,
		/// then OnMouseDrag while the button is held, and OnMouseUp on release.</summary>
		static void DeliverMouse()
		{
			if (Input.down)
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				pressed = objects.Where(o => o && o.activeInHierarchy && o.GetComponent<BoxCollider>() && Holds(o.transform, p))
					.OrderBy(o => o.transform.position.z).ThenByDescending(o => o.renderer ? o.renderer.sortingOrder : 0).FirstOrDefault();
				Notify(pressed, "OnMouseDown");
			}
			else if (Input.held) Notify(pressed, "OnMouseDrag");
			if (Input.up)
			{
				Notify(pressed, "OnMouseUp");
				pressed = null;
			}
		}

		internal static bool Holds(Transform t, Vector3 p)
		{
			return Math.Abs(p.x - t.position.x) <= Math.Abs(t.localScale.x) / 2 && Math.Abs(p.y - t.position.y) <= Math.Abs(t.localScale.y) / 2;
		}

		static void Notify(GameObject go, string message)
		{
			if (go && go.activeInHierarchy) go.Broadcast(message, null);
		}

		/// <summary>Calls a script's method by name if it has one; an IEnumerator method is started as
		/// a coroutine. An exception is logged, as Unity does, and the frame goes on.</summary>
		internal static bool Invoke(MonoBehaviour b, string name, object value)
		{
			if (!b) return false;
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Error(b.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			return m;
		}

		internal static void Error(string message)
		{
			errors.Add(message);
			Console.Error.WriteLine(message);
		}

		/// <summary>Runs the routine to its first yield at once, as Unity does.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more = false;
			if (r.owner && r.owner.gameObject.activeInHierarchy)
			{
				try
				{
					more = r.body.MoveNext();
				}
				catch (Exception e)
				{
					Error(r.owner.GetType().Name + " coroutine: " + e);
				}
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeAt = time + (wait == null ? deltaTime : wait.seconds);
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				go.destroyed = true;
				return;
			}
			Component component = (Component)o;
			MonoBehaviour b = component as MonoBehaviour;
			if (b != null && component.gameObject.activeInHierarchy) Invoke(b, "OnDisable", null);
			component.gameObject.components.Remove(component);
			component.destroyed = true;
		}

		/// <summary>Every object that DontDestroyOnLoad does not keep goes, and the registered builder
		/// lays out the new scene.</summary>
		static void Load()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) DestroyNow(go);
			pressed = null;
			Application.loadedLevel = index;
			Action build;
			if (scenes.TryGetValue(index, out build)) build();
		}
	}
}
