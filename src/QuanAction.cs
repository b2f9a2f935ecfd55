using UnityEngine;

/// <summary>
/// Each click advances a three-step sequence, locking input for one second between steps.
/// </summary>
public class QuanAction : MonoBehaviour {
	private int step=0;
	private SpriteRenderer sr;
	public AudioClip mys;
	public Sprite nextSprite;
	public GameObject nextItem;

	public GameObject myHint;
	public GameObject recycleObject;
	// Use this for initialization
	void Start () {
		sr=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// step is incremented before the switch, so case 0 is never reached.
		step++;
		switch(step){
		case 0:
			break;
		case 1:
			// Step 1 swaps the sprite and sends it behind. Step 2 brings it to the front.
			sr.sprite=nextSprite;
			sr.sortingLayerName="background";
			sr.sortingOrder=5;
			Dis();
			Invoke("Again",1);
			break;
		case 2:
			sr.sortingLayerName="frontground";
			sr.sortingOrder=5;
			Dis();
			Invoke("Again",1);
			break;
		case 3:
			// Step 3 parents this object to recycleObject, so both leave together, and moves
			// nextItem in.
			gameObject.transform.parent=recycleObject.transform;
			iTween.MoveTo(gameObject,recycleObject.transform.position,1);
			iTween.MoveTo(recycleObject,iTween.Hash("position",new Vector3(5,0,0),"time",1,"delay",1));
			iTween.MoveTo(nextItem,new Vector3(-1.74f,-2.134f,0),1);
			// Again is not scheduled here, so the collider stays off after the final step.
			Dis();
			break;
		}

	}

	/// <summary>
	/// Dis disables the collider and hint, and Again re-enables them.
	/// </summary>
	void Dis(){
		AudioSource.PlayClipAtPoint(mys,Vector3.zero);
		collider2D.enabled=false;
		myHint.SetActive(false);
	}
	void Again(){
		collider2D.enabled=true;
		myHint.SetActive(true);
	}
}
