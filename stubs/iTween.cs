// Stand-in for the iTween animation library: MoveTo and RotateTo move or turn an object evenly to
// the target over the time given, at once for time 0. A new move replaces the one running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// Index 0 is the move, 1 the turn.
	Vector3[] from = new Vector3[2], to = new Vector3[2];
	float[] start = new float[2], time = new float[2];
	bool[] running = new bool[2];

	public static void MoveTo(GameObject target, Hashtable args) { Begin(target, 0, args); }
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Begin(target, 0, new Hashtable() { { "x", position.x }, { "y", position.y }, { "z", position.z }, { "time", time } });
	}
	public static void RotateTo(GameObject target, Hashtable args) { Begin(target, 1, args); }

	static void Begin(GameObject target, int kind, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Vector3 now = kind == 0 ? target.transform.position : target.transform.rotation.eulerAngles;
		tween.from[kind] = now;
		tween.to[kind] = new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z));
		tween.start[kind] = Time.time;
		tween.time[kind] = Get(args, "time", 1);
		tween.running[kind] = true;
		tween.Apply(kind);
	}

	static float Get(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Apply(int kind)
	{
		float done = time[kind] <= 0 ? 1 : Mathf.Clamp((Time.time - start[kind]) / time[kind], 0, 1);
		Vector3 at = from[kind] + (to[kind] - from[kind]) * done;
		if (kind == 0)
			transform.position = at;
		else
			transform.rotation = Quaternion.Euler(at);
		running[kind] = done < 1;
	}

	void Update()
	{
		for (int kind = 0; kind < 2; kind++)
			if (running[kind])
				Apply(kind);
	}
}
