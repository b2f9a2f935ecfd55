// Stand-in for iTween, the third-party tween library, which no package registry serves: a small
// working replacement with the calls the game's scripts make. Each tween is a component on the
// moved object that the engine stand-in updates every frame; every ease is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	string property, oncomplete;
	Vector3 from, to;
	float time = 1, delay, elapsed;
	bool begun;
	LoopType loop;
	GameObject target;

	public static Hashtable Hash(params object[] args){
		Hashtable h = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time){ MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args){ Launch(target, "position", args); }
	public static void ScaleTo(GameObject target, Hashtable args){ Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args){ Launch(target, "rotation", args); }

	static void Launch(GameObject target, string property, Hashtable args){
		iTween t = target.AddComponent<iTween>();
		t.property = property;
		t.to = (Vector3)args[property];
		if(args.Contains("time"))
			t.time = Convert.ToSingle(args["time"]);
		if(args.Contains("delay"))
			t.delay = Convert.ToSingle(args["delay"]);
		if(args.Contains("looptype"))
			t.loop = (LoopType)args["looptype"];
		t.oncomplete = (string)args["oncomplete"];
		// oncomplete goes to the moved object unless oncompletetarget names another.
		t.target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
	}

	Vector3 value {
		get { return property == "position" ? transform.position : property == "scale" ? transform.localScale : transform.eulerAngles; }
		set {
			if(property == "position")
				transform.position = value;
			else if(property == "scale")
				transform.localScale = value;
			else
				transform.eulerAngles = value;
		}
	}

	void Update(){
		elapsed += Time.deltaTime;
		if(elapsed < delay)
			return;
		if(!begun){
			begun = true;
			from = value;
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		value = Vector3.Lerp(from, to, t);
		if(t < 1)
			return;
		if(loop == LoopType.pingPong){
			Vector3 back = from;
			from = to;
			to = back;
			elapsed = delay;
			return;
		}
		Destroy(this);
		if(oncomplete != null)
			target.SendMessage(oncomplete);
	}
}
