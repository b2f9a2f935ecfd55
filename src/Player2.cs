using UnityEngine;

/// <summary>
/// Spawns xaphongPrefab copies while moving over a BabyBody-tagged collider and destroys any
/// Sambo-tagged object it touches.
/// </summary>
public class Player2 : MonoBehaviour {
	public GameObject xaphongPrefab;
	private Vector3 PrePos;
	public string tagXP="BabyBody";
	public string tagDestroy="Sambo";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerStay2D(Collider2D other){
		if(other.tag==tagXP){
			// Any movement since the previous stay callback spawns one copy. It is parented to the
			// body so it follows it.
			if(Vector3.Distance(transform.position,PrePos) > 0f){
				GameObject xp=(GameObject)Instantiate(xaphongPrefab,collider2D.bounds.center,Quaternion.identity);
				if(audio!=null && !audio.isPlaying)
					audio.Play();
				xp.transform.parent=other.transform;
			}
			PrePos=transform.position;
		}

		if(other.tag==tagDestroy){
			Destroy(other.gameObject);		}
	}


}
