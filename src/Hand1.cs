using UnityEngine;

/// <summary>
/// Runs a two-hand sequence. When this hand has no children left, it slides away and Hand2 takes
/// its place.
/// </summary>
public class Hand1 : MonoBehaviour {

	public GameObject Hand2;
	public GameObject miniGame;
	private bool done=false;
	private bool end=false;
	private Vector3 startPos;
	public GameObject effect;
	// Use this for initialization
	void Start () {
		startPos=transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// done ensures the two moves start only once. childCount falls as the children are
		// destroyed elsewhere.
		if(!done && transform.childCount==0){
			done=true;
			iTween.MoveTo(gameObject,iTween.Hash("position",startPos+new Vector3(5,0,0),"time",1.5f));
			iTween.MoveTo(Hand2,iTween.Hash("position",startPos,"time",1.5f));
		}


		// end keeps the effect to a single spawn. The mini game is removed two seconds later.
		if(done && Hand2.transform.childCount==0 && !end){
			Instantiate(effect,Vector3.zero,Quaternion.identity);
			end=true;
			Invoke("End",2);
		}
	}

	void End(){
		Destroy(miniGame);
	}

}
