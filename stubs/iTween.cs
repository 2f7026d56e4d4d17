// Stand-in for the iTween add-on: a tween is a component on its object that waits its delay,
// reads its start value, and then plays over its time with its ease. Only the calls the game makes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuint, easeOutBounce }

	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;
	Quaternion fromRotation, toRotation;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to "x", "y", "z" (the axes named; local with "islocal").</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>Scales to "x", "y", "z".</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>Sends each value from "from" to "to" to the method named by "onupdate".</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	internal static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Get(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 current
	{
		get { return kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position; }
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Get("delay", 0), time = Get("time", 1);
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			if (kind == "value")
			{
				from = new Vector3(Get("from", 0), 0, 0);
				to = new Vector3(Get("to", 1), 0, 0);
			}
			else if (kind == "rotate")
			{
				fromRotation = transform.rotation;
				toRotation = Quaternion.Euler((Vector3)args["rotation"]);
			}
			else
			{
				from = current;
				to = new Vector3(Get("x", 0), Get("y", 0), Get("z", 0));
			}
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		float eased = Ease((EaseType)(args["easetype"] ?? EaseType.linear), t);
		if (kind == "value") gameObject.SendMessage((string)args["onupdate"], from.x + (to.x - from.x) * eased);
		else if (kind == "rotate") transform.rotation = Quaternion.Lerp(fromRotation, toRotation, eased);
		else
		{
			// Only the named axes are written, so tweens of other axes can run alongside.
			Vector3 value = Vector3.Lerp(from, to, eased), now = current;
			current = new Vector3(args.ContainsKey("x") ? value.x : now.x, args.ContainsKey("y") ? value.y : now.y, args.ContainsKey("z") ? value.z : now.z);
		}
		if (t >= 1) Destroy(this);
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
		case EaseType.easeOutQuint:
			return 1 - (float)Math.Pow(1 - t, 5);
		case EaseType.easeOutBounce:
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		default:
			return t;
		}
	}
}

public static class iTweenExtensions
{
	/// <summary>Turns to the world euler angles over time seconds after delay.</summary>
	public static void RotateTo(this GameObject target, Vector3 rotation, float time, float delay)
	{
		iTween.Launch(target, "rotate", iTween.Hash("rotation", rotation, "time", time, "delay", delay));
	}
}
