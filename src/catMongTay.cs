using UnityEngine;

/// <summary>
/// Plays a sound when an object tagged mong enters its trigger, then drops that object and destroys
/// it.
/// </summary>
public class catMongTay : MonoBehaviour {

	public AudioClip au;
	public Sprite newS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag =="mong"){
			Debug.Log("cat");
			AudioSource.PlayClipAtPoint(au,transform.position);
			// Retagging stops the same object from triggering again during its one-second fall.
			other.tag="Untagged";
			other.GetComponent<SpriteRenderer>().sprite=newS;
			iTween.MoveTo(other.gameObject,iTween.Hash("position",other.transform.position+new Vector3(0,-2,0),"time",1));
			Destroy(other.gameObject,1);
		}
	}
}
