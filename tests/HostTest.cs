using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: one test at a time, each on a fresh host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays out blank objects named as the scripts look them up, and plays as the game receives input:
/// drags through the mouse, taps, the back key. A test fails on any script error.
/// </summary>
public abstract class HostTest : IDisposable
{
	protected HostTest() { Host.Reset(); }

	public void Dispose() { Assert.Empty(Host.errors); }

	/// <summary>A blank object with a sprite, a sound, particles and an animator, tagged "1";
	/// off screen unless placed.</summary>
	protected static GameObject O(string name, float x = 20f, float y = 20f, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.tag = "1";
		if (parent) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<tk2dSprite>();
		go.AddComponent<AudioSource>();
		go.AddComponent<ParticleSystem>();
		go.AddComponent<tk2dSpriteAnimator>();
		return go;
	}

	/// <summary>Names, each followed by x y where it is placed; "child:parent" puts a child at its
	/// parent's place.</summary>
	protected static void Lay(string spec)
	{
		string[] t = spec.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < t.Length; i++)
		{
			string[] n = t[i].Split(':');
			GameObject parent = n.Length > 1 ? GameObject.Find(n[1]) : null;
			Vector3 p = parent ? parent.transform.position : new Vector3(20f, 20f, 0f);
			float x;
			if (i + 2 < t.Length && float.TryParse(t[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			{
				p = new Vector3(x, float.Parse(t[i + 2], CultureInfo.InvariantCulture), 0f);
				i += 2;
			}
			O(n[0], p.x, p.y, parent);
		}
	}

	protected static GameObject F(string name) { return GameObject.Find(name); }

	protected static T Add<T>(string names) where T : Component
	{
		T last = null;
		foreach (string name in names.Split(' ')) last = F(name).AddComponent<T>();
		return last;
	}

	protected static Vector3 Screen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f)); }

	protected static Vector3 Screen(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }

	/// <summary>Presses on the object, moves it to (x, y), holds there, releases.</summary>
	protected static void Drag(GameObject go, float x, float y, int hold = 1)
	{
		Host.MouseDown(Screen(go));
		Host.Frame();
		Host.MouseMove(Screen(x, y));
		for (int i = 0; i < hold; i++) Host.Frame();
		Host.MouseUp();
		Host.Frame();
	}

	protected static void Tap(Vector3 screen)
	{
		Host.MouseDown(screen);
		Host.Frame();
		Host.MouseUp();
		Host.Frame();
	}

	protected static void Back()
	{
		Host.Key(KeyCode.Escape, true);
		Host.Frame();
		Host.Key(KeyCode.Escape, false);
	}

	protected static int Count(string line) { return Host.log.FindAll(l => l == line).Count; }
}

/// <summary>Takes the messages that a tool or an effect sends.</summary>
public class Receiver : MonoBehaviour
{
	public readonly System.Collections.Generic.List<tk2dSprite> got = new System.Collections.Generic.List<tk2dSprite>();

	void done(tk2dSprite spr) { got.Add(spr); }
}
