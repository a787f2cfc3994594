// Stand-in for the iTween animation plug-in: MoveTo and MoveFrom of "x", "y", "z" over "time" after "delay",
// in world or, with "islocal", local space, on scaled time and in a straight line ("easetype" is ignored),
// ending exactly on the target. A tween that begins stops the ones running on its object, as iTween does.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool local;
	bool running;
	float delay;
	float time = 1f;
	float elapsed;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args);
	}

	// The object jumps to the given values now and moves back to where it stood.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		Vector3 start = tween.Position;
		tween.Position = tween.to;
		tween.to = start;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Finish();
	}

	static iTween Launch(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.time = Get(args, "time", tween.time);
		tween.delay = Get(args, "delay", 0f);
		Vector3 p = tween.Position;
		tween.to = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		return tween;
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Position
	{
		get { return local ? transform.localPosition : transform.position; }
		set
		{
			if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!running)
		{
			foreach (iTween other in gameObject.GetComponents<iTween>())
			{
				if (other.running)
					other.Finish();
			}
			running = true;
			from = Position;
		}
		float k = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Position = k >= 1f ? to : Vector3.Lerp(from, to, k);
		if (k >= 1f)
			Finish();
	}

	void Finish()
	{
		enabled = false;
		Destroy(this);
	}
}
