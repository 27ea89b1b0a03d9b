// iTween: a small working replacement for the tweening library, with only what the scripts call.
// A tween is an iTween component on its object that moves linearly from where it starts to "to"
// or "scale" over "time" seconds as frames run, then removes itself.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	string kind;
	float time, elapsed;
	float from, to;
	string onupdate;
	GameObject onupdatetarget;
	Vector3 fromScale, toScale;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, "value", args);
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.onupdate = (string)args["onupdate"];
		tween.onupdatetarget = (GameObject)args["onupdatetarget"];
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, "scale", args);
		tween.fromScale = target.transform.localScale;
		tween.toScale = (Vector3)args["scale"];
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToArray())
			Destroy(tween);
	}

	// A new tween replaces one of the same kind on that object.
	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().ToArray())
		{
			if (old.kind == kind)
				Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = Convert.ToSingle(args["time"]);
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(1, elapsed / time);
		if (kind == "value")
			onupdatetarget.SendMessage(onupdate, from + (to - from) * t);
		else
			transform.localScale = fromScale + (toScale - fromScale) * t;
		if (t >= 1)
			Destroy(this);
	}
}
