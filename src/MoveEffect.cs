/*
 * Moves this object from a start position to an end position with iTween, then hands its final
 * spot to SuperDrag as the place to return to. Awake fixes both positions before any move starts.
 * Start runs the move when useOnStart is set, and a click runs it when useOnClick is set. When the
 * move finishes, onC runs, and it can also destroy the object.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour {

	public enum STARTPOSTIONMODE {
		USEOFFSETPOS,
		USEDIRECTPOS
	};

	public Transform startPoint;
	public Vector3 startOffsetPos;
	public Transform endPoint;
	public Vector3 endOffsetPos;
	private Vector3 endP;

	public STARTPOSTIONMODE StartMode = STARTPOSTIONMODE.USEDIRECTPOS;
	public STARTPOSTIONMODE EndMode = STARTPOSTIONMODE.USEDIRECTPOS;

	public iTween.EaseType easetype;
	public iTween.LoopType looptype;
	public float time;
	public float delay;
	public bool useOnClick;
	public bool useOnStart = true;
	public bool destroyMeOnDone;

	void Awake () {
		// Both offsets are added to the position captured here, before the object is moved. With
		// an original position of (0,0,0), a startOffsetPos of (0,5,0) and an endOffsetPos of
		// (3,0,0), the object starts at (0,5,0) and ends at (3,0,0).
		Vector3 startPos = this.transform.position;
		if(StartMode==STARTPOSTIONMODE.USEDIRECTPOS){
			this.transform.position = startPoint.position;
		}
		if(StartMode==STARTPOSTIONMODE.USEOFFSETPOS){
			this.transform.position = startPos + startOffsetPos;
		}
		if(EndMode==STARTPOSTIONMODE.USEDIRECTPOS){
			endP = endPoint.position;
		}
		if(EndMode==STARTPOSTIONMODE.USEOFFSETPOS){
			endP = startPos + endOffsetPos;
		}
	}

	void Start () {
		if(useOnStart){
			doAction();
		}
	}

	void OnMouseDown (){
		if(useOnClick){
			doAction();
		}
	}

	/// <summary>
	/// iTween calls this by the name "onC" given in doAction, so renaming it breaks the callback.
	/// It runs after SuperDrag.Start, so it replaces the return point recorded there.
	/// </summary>
	void onC(){
		SuperDrag d = GetComponent<SuperDrag>();
		if(d!=null){
			d.setStartPoint(this.transform.localPosition);
		}
		if(destroyMeOnDone){
			Destroy(this.gameObject);
		}
	}

	void doAction(){
		iTween.MoveTo(this.gameObject, iTween.Hash("position",endP, "easetype",easetype, "time", time, "delay", delay, "oncomplete", "onC", "looptype", looptype));
	}

	void Update () {
	
	}
}
