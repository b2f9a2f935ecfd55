using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays host as the engine would: builds the objects, steps frames, sends the events.</summary>
public abstract class Host {
	protected Host(){ Engine.Reset(); }

	protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null){
		GameObject g = new GameObject(name);
		g.transform.position = V(x, y);
		if(parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	protected static GameObject Prefab(string tag){
		GameObject g = Engine.Prefab(new GameObject(tag));
		g.tag = tag;
		return g;
	}

	protected static GameObject[] Tagged(string tag){ return GameObject.FindGameObjectsWithTag(tag); }
	protected static Vector3 V(float x, float y){ return new Vector3(x, y, 0); }
	protected static void Destroy(GameObject g){ UnityEngine.Object.Destroy(g); }
	protected static void Tap(GameObject g){ g.SendMessage("OnMouseDown"); }

	protected static void Frames(int n){
		for(int i = 0; i < n; i++)
			Engine.Step();
	}

	protected static void Run(float seconds){ Frames((int)System.Math.Round(seconds / 0.02f)); }

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f){
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}
}
