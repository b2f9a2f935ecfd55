/*
 * Shows a hold sprite while pressed; on release it restores a resting sprite and then calls the
 * overridable doAction hook. With canSwith, each release flips the resting sprite between the
 * start sprite and OnSwithSprite.
 */
using UnityEngine;
public class ButtonAction : MonoBehaviour {
	
	public bool canSwith=false;
	public Sprite OnHoldSprite;
	public Sprite OnSwithSprite;
	protected SpriteRenderer sr;
	protected Sprite NormalSprite;
	protected Sprite StartSprite;
	// Use this for initialization
	void Start () {
		sr=GetComponent<SpriteRenderer>();
		StartSprite=sr.sprite;
		NormalSprite=StartSprite;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){
		if(OnHoldSprite!=null){
			sr.sprite=OnHoldSprite;
		}
	}

	void OnMouseUp(){
		// The toggle compares against StartSprite, which Start captures, so Start must run before
		// the first click.
		if(canSwith){
			if(NormalSprite!=StartSprite)
				NormalSprite=StartSprite;
			else{
				NormalSprite=OnSwithSprite;
			}
		}
		sr.sprite=NormalSprite;
			
		doAction();
	}

	public virtual void doAction(){

	}

}
