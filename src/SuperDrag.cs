/*
 * Lets the player drag an object with the mouse. On release, the object slides back to a stored
 * home point and snaps there once it is close. The fields onMove and onTouch drive this: the mouse
 * handlers set them and Update acts on them. Other code can return the object home, make its
 * current spot the new home, or ask whether it is being held or is away from home.
 */
using UnityEngine;

public class SuperDrag : MonoBehaviour {

	public float speedMoveBack = 10f;
	public bool onGoal;
	public bool colJustInDrop;
	public bool changeSpriteOnDrag;
	public Sprite newSprite;
		
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 thingStartPosition;

	private bool onMove;
	private bool onTouch;

	private int tempSortLayer;

	private Sprite startSprite;

	// Use this for initialization
	void Start () {
		thingStartPosition = this.transform.localPosition;
		if(changeSpriteOnDrag){
			startSprite = this.GetComponent<SpriteRenderer>().sprite;
		}
	}

	public void setStartPoint(Vector3 x){
		thingStartPosition = x;
	}

	public bool checkThingInAction(){
		// The object counts as in action when it is more than 2 units from home in local space.
		if(Vector3.Distance(this.transform.localPosition, thingStartPosition)>2f){
			return true;
		}
		return false;
	}

	bool checkDestroy (){
		// Within 0.2 units, Update treats the return as finished and snaps the object exactly onto
		// its home point.
		if(Vector3.Distance(this.transform.localPosition, thingStartPosition)<0.2f){
			return true;
		}
		return false;
	}

	void Update (){
		if(onMove){
			if(!onGoal){
				// The step is speed times frame time, so with speedMoveBack 10 and a 0.02 s frame
				// the object moves 0.2 units per frame. While onGoal is set, it stays where it is.
				this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, thingStartPosition, speedMoveBack*Time.deltaTime);
			}
			
			if(checkDestroy()){
				this.transform.localPosition = thingStartPosition;
				if(changeSpriteOnDrag){
					this.GetComponent<SpriteRenderer>().sprite = startSprite;
				}
				// OnMouseUp turned the collider off, so it is turned back on only here, once the
				// object is home again.
				if(this.collider2D!=null){
					this.collider2D.enabled = true;
				}
				onMove = false;
			}
		}
	}

	public void SelfD(){
		onMove = false;
		onGoal = false;
		this.transform.localPosition = thingStartPosition;
	}

	void OnMouseDown(){
		if(!this.enabled){
			return;
		}
		onTouch = true;
		onMove = false;
		// Keeps the distance between the grab point and the object's position, so the object does
		// not jump to centre on the pointer.
		offset = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if(changeSpriteOnDrag){
			this.GetComponent<SpriteRenderer>().sprite = newSprite;
		}

		if(colJustInDrop){
			this.collider2D.enabled = false;
		}
	}
	
	void OnMouseDrag(){
		if(!this.enabled){
			return;
		}
		onTouch = true;
		// An object sitting on its goal ignores dragging.
		if(!onGoal){
			onMove = false;
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			this.transform.position = curPosition;
		}else{
			onMove = false;
		}
	}
	
	void OnMouseUp(){
		if(!this.enabled){
			return;
		}
		if(this.collider2D!=null){
			this.collider2D.enabled = false;
		}
		// The collider is back on for about 0.1 s after release. Then EndWait turns it off again
		// and starts the return.
		if(colJustInDrop){
			this.Invoke("EndWait",0.1f);
			if(this.collider2D!=null){
				this.collider2D.enabled = true;
			}
		}
		else{
			onTouch = false;
			onMove = true;
		}
	}

	void EndWait(){
		if(this.collider2D!=null){
			this.collider2D.enabled = false;
		}
		onTouch = false;
		onMove = true;
	}

	public bool isOnTouch(){
		return onTouch;
	}

	/// <summary>
	/// Reset sends the object back to its old home, while ReUpdate below makes its current position
	/// the new home.
	/// </summary>
	public void Reset (){
		this.transform.localPosition = thingStartPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}

	public void ReUpdate (){
		thingStartPosition = this.transform.localPosition;
		onGoal = false;
		onTouch = false;
		onMove = false;
	}

	public Vector3 getStartPos(){
		return thingStartPosition;
	}
}
