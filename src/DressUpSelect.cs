using UnityEngine;

/// <summary>
/// A clickable clothing option that copies its sprite onto the target renderer and then removes
/// itself.
/// </summary>
public class DressUpSelect : MonoBehaviour {

	public GameObject Effect;
	public SpriteRenderer sr2Change;
	public bool win=false;
	public AudioClip s;
	public Animator baby;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if(s!=null){
			AudioSource.PlayClipAtPoint(s,Vector3.zero);
		}
		sr2Change.sprite=GetComponent<SpriteRenderer>().sprite;
		// A winning pick plays the effect, sets baby stage 0 and destroys the parent holding all
		// the options. A wrong pick sets stage 1.
		if(win){
			Instantiate(Effect,sr2Change.transform.position,Quaternion.identity);
			baby.SetInteger("stage",0);
			Destroy(transform.parent.gameObject);
		}else{
			baby.SetInteger("stage",1);
		}
		Destroy(gameObject);
	}
}
