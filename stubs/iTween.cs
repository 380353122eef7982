// A small replacement of the iTween tweening library, written from this project's callers: ScaleTo and
// MoveTo with "x", "y", "time", "easetype", "oncomplete" and "oncompletetarget". The tween eases the
// object's scale or world position over the time, then sends oncomplete to oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic, easeInOutElastic }

	bool scale, stopped;
	Hashtable args;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.args = args;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutElastic;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	// A tween takes its start value when it starts, and replaces the one of the same kind under way.
	void Start()
	{
		from = to = scale ? transform.localScale : transform.position;
		if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
		foreach (var running in GetComponentsInChildren<iTween>())
			if (running != this && running.gameObject == gameObject && running.scale == scale && !running.stopped)
			{
				running.stopped = true;
				Destroy(running);
			}
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float t = Math.Min(1f, elapsed / duration);
		Vector3 value = from + (to - from) * Eased(t);
		if (scale) transform.localScale = value;
		else transform.position = value;
		if (t < 1) return;
		stopped = true;
		Destroy(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
	}

	float Eased(float t)
	{
		if (t <= 0 || t >= 1) return t;
		if (ease == EaseType.easeOutElastic)
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		double wave = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
		return (float)(t < 0.5 ? -Math.Pow(2, 20 * t - 10) * wave / 2 : Math.Pow(2, -20 * t + 10) * wave / 2 + 1);
	}
}
