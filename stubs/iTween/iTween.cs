// Stands in for the iTween animation plug-in: MoveTo, ScaleTo and ScaleFrom add an iTween component that animates its object over the engine's frames and removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { None, Move, Scale }

	Kind kind;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	bool started;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the object's world position to position over time seconds.</summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Kind.Move, null, position, time);
	}

	/// <summary>Scales the object's local scale to scale over time seconds.</summary>
	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Launch(target, Kind.Scale, null, scale, time);
	}

	/// <summary>
	/// Sets the local scale to args["scale"] at once and animates it back to the scale it had, over
	/// args["time"] seconds (any number type). Every tween follows one plain ease-out curve;
	/// "easeType" is not read.
	/// </summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 original = target.transform.localScale;
		Vector3 start = args.ContainsKey("scale") ? (Vector3)args["scale"] : original;
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		target.transform.localScale = start;
		Launch(target, Kind.Scale, start, original, time);
	}

	static void Launch(GameObject target, Kind kind, Vector3? from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.to = to;
		tween.time = time;
		if (from.HasValue)
		{
			tween.from = from.Value;
			tween.started = true;
		}
	}

	void Update()
	{
		if (kind == Kind.None) return;
		if (!started)
		{
			started = true;
			from = kind == Kind.Move ? transform.position : transform.localScale;
		}
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		float eased = 1f - (1f - t) * (1f - t);
		Vector3 value = t >= 1f ? to : from + (to - from) * eased;
		if (kind == Kind.Move) transform.position = value;
		else transform.localScale = value;
		if (t >= 1f)
		{
			kind = Kind.None;
			Destroy(this);
		}
	}
}
