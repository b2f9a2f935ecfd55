using UnityEngine;

/// <summary>
/// A particle object that removes itself unless its collider overlaps its parent's, and fades out
/// after touching Water.
/// </summary>
public class XaPhongCheckIn : MonoBehaviour {
	private bool isDone;
	// Use this for initialization
	void Start () {
		if(transform.parent!=null){
			if(!collider2D.bounds.Intersects(transform.parent.collider2D.bounds)){
				Destroy(gameObject);
			}
		}else{
			Destroy(gameObject);
		}
	}


	public void Kill(){
		InvokeRepeating("Killer",0.5f,0.5f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other){
		// isDone keeps a second Water contact from starting another repeating fade.
		if (isDone) {
						return;
				}
		if(other.tag=="Water"){
			isDone=true;
			InvokeRepeating("Killer",0.5f,0.5f);
		}
	}

	/// <summary>
	/// Every 0.5 s the start alpha drops by 0.1. From 1 it goes below zero on about the 11th tick.
	/// </summary>
	void Killer(){
		Color temp=particleSystem.startColor;
		temp.a-=0.1f;
		if(temp.a<0f){
			Destroy(gameObject);
		}
		particleSystem.startColor=temp;
	}
}
