// Stand-in for the iTween plug-in: a small working replacement for the calls that src/ makes.
// MoveTo, RotateTo (z) and ScaleTo run in time seconds, or at speed units (degrees) a second, and
// loop or pingPong; every ease curve is linear. The host ticks the tweens after the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutElastic, easeOutBack, easeOutBounce, easeInOutElastic, easeOutCirc, easeInOutExpo }
	public enum LoopType { none, loop, pingPong }

	internal static readonly List<iTween> running = new List<iTween>();

	readonly GameObject target;
	readonly string kind;
	Vector3 from, to;
	readonly float duration;
	float elapsed;
	readonly LoopType loopType;
	readonly string onComplete;
	readonly GameObject onCompleteTarget;

	iTween(GameObject target, string kind, Vector3 from, Hashtable args)
	{
		this.target = target;
		this.kind = kind;
		this.from = from;
		to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		if (args.Contains("position")) to = (Vector3)args["position"];
		duration = args.Contains("time") ? Number(args, "time", 0f)
			: args.Contains("speed") ? Vector3.Distance(from, to) / Number(args, "speed", 1f) : 1f;
		loopType = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		onComplete = (string)args["oncomplete"];
		onCompleteTarget = (GameObject)args["oncompletetarget"] ?? target;
		running.RemoveAll(t => t.target == target && t.kind == kind);
		running.Add(this);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>Keys in any case, values after them.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { new iTween(target, "move", target.transform.position, args); }

	public static void RotateTo(GameObject target, Hashtable args) { new iTween(target, "rotate", target.transform.eulerAngles, args); }

	public static void ScaleTo(GameObject target, Hashtable args) { new iTween(target, "scale", target.transform.localScale, args); }

	public static void Stop(GameObject target) { running.RemoveAll(t => t.target == target); }

	void Apply(Vector3 value)
	{
		if (kind == "move") target.transform.position = value;
		else if (kind == "rotate") target.transform.eulerAngles = value;
		else target.transform.localScale = value;
	}

	/// <summary>Tweens of destroyed objects end; those of inactive ones wait.</summary>
	internal static void Tick(float deltaTime)
	{
		foreach (iTween t in running.ToArray())
		{
			if (!t.target) running.Remove(t);
			else if (t.target.activeInHierarchy && running.Contains(t)) t.Advance(deltaTime);
		}
	}

	void Advance(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed < duration)
		{
			Apply(Vector3.Lerp(from, to, elapsed / duration));
			return;
		}
		Apply(to);
		elapsed = 0f;
		if (loopType == LoopType.pingPong)
		{
			Vector3 back = from;
			from = to;
			to = back;
		}
		else if (loopType == LoopType.none)
		{
			running.Remove(this);
			if (onComplete != null && onCompleteTarget) onCompleteTarget.SendMessage(onComplete);
		}
	}
}
