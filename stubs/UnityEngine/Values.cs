// Stand-in for the Unity engine (UnityEngine): its values, static services and simple components,
// with only the members the game's scripts call. Nothing is drawn or heard: each part keeps in
// plain fields what the host reads back (the level loaded, the URL opened, the clip played).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){ return a + (b - a) * t; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString(){ return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>Holds Euler angles: the stand-in only turns about axes, it composes no rotations.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler){ Quaternion q = new Quaternion(); q.eulerAngles = euler; return q; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size){ this.center = center; this.size = size; }

		public bool Intersects(Bounds b){
			return Math.Abs(center.x - b.center.x) * 2 <= size.x + b.size.x
				&& Math.Abs(center.y - b.center.y) * 2 <= size.y + b.size.y
				&& Math.Abs(center.z - b.center.z) * 2 <= size.z + b.size.z;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max){ return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max){ return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	/// <summary>The host sets the pointer's position.</summary>
	public static class Input {
		public static Vector3 mousePosition;
	}

	/// <summary>Screen and world points are the same in the stand-in.</summary>
	public class Camera : Behaviour {
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position){ return position; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	/// <summary>Runs as on a device; the host sets internetReachability and reads back the rest.</summary>
	public static class Application {
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName, openedURL;
		public static bool quitted;

		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name){ loadedLevelName = name; }
		public static void Quit(){ quitted = true; }
		public static void OpenURL(string url){ openedURL = url; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		/// <summary>The last clip played with PlayClipAtPoint.</summary>
		public static AudioClip playedAtPoint;
		public AudioClip clip;
		public bool isPlaying;

		public void Play(){ isPlaying = true; }
		public void Stop(){ isPlaying = false; }
		public void Pause(){ isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){ playedAtPoint = clip; }
	}

	public struct AnimatorStateInfo {
		public float length;
	}

	/// <summary>Plays nothing: it keeps the values set; the host sends the animation events.</summary>
	public class Animator : Behaviour {
		public float speed = 1;
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value){ integers[name] = value; }
		public int GetInteger(string name){ int v; integers.TryGetValue(name, out v); return v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex){ return new AnimatorStateInfo(); }
	}

	public class Sprite : Object {
	}

	public class Renderer : Behaviour {
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>A box of the given size around the object; the host sends the trigger events.</summary>
	public class Collider2D : Behaviour {
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class ParticleSystem : Component {
		public Color startColor = new Color(1, 1, 1, 1);
	}
}

// Named by DialogQuit; it uses none of its types.
namespace UnityEngine.UI {
	class Namespace {
	}
}
