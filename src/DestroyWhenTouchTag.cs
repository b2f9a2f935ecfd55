/*
 * Fades this sprite out while an object with the target tag keeps moving inside its trigger, then
 * destroys it.
 */
using UnityEngine;

public class DestroyWhenTouchTag : MonoBehaviour {

	public string targetTag="WaterKill";
	public GameObject wineffect;
	private Vector3 prePos;
	private SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.tag==targetTag){
			Debug.Log("I'm active:"+ Vector3.Distance(other.transform.position,prePos));
			// Only movement of more than 0.1 units since the previous stay callback counts, so a
			// resting object does not fade it.
			if(Vector3.Distance(other.transform.position,prePos) > 0.1f){
				Debug.Log("Im OKE");
				FadeOut();
			}
			prePos=other.transform.position;
		}
	}

	/// <summary>
	/// Each call lowers alpha by 0.02. From full opacity it ends after about 41 calls, when alpha
	/// drops below 0.2.
	/// </summary>
	void FadeOut(){
		Color temp=sr.color;
		temp.a-=0.02f;
		if(temp.a<0.2f){
			if(wineffect!=null)
				Instantiate(wineffect,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		else{
			sr.color=temp;
		}
	}
}
