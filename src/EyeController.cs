using UnityEngine;

/// <summary>
/// One eye: it moves a little every frame toward the object looked at, or toward the pointer, never
/// further than radius from where it started.
/// </summary>
public class EyeController : MonoBehaviour {

	public float radius=0.1f;
	public float speed=1f;
	// Shared, so every eye looks at the same thing.
	private static GameObject target;
	private Vector3 center;

	void Start () {
		center=transform.localPosition;
	}

	void Update () {
		Vector3 look=target!=null ? target.transform.position : Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 worldCenter=transform.position-transform.localPosition+center;
		Vector3 goal=center+(look-worldCenter).normalized*radius;
		transform.localPosition=Vector3.MoveTowards(transform.localPosition,goal,speed*Time.deltaTime);
	}

	public static void LookObject(GameObject thing){
		target=thing;
	}

	public static void LookMouse(){
		target=null;
	}
}
