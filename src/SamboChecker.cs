using UnityEngine;

/// <summary>
/// Moves nextObject into view seven seconds after every listed renderer has been disabled.
/// </summary>
public class SamboChecker : MonoBehaviour {
	bool isDone;
	public SpriteRenderer[] srs;
	public GameObject nextObject;
	public Transform posVision;
	public Transform posInvision;
	// Use this for initialization
	void Start () {
		isDone=false;
		// nextObject is hidden at the start, and isDone makes the move happen only once.
		nextObject.transform.position=posInvision.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDone && checkDone()){
			isDone=true;
			Invoke("nextStep",7);
		}
	}
	
	bool checkDone(){
		foreach (SpriteRenderer sr in srs) {
			if(sr.enabled)
				return false;
		}
		return true;
	}
	
	void nextStep(){
		iTween.MoveTo(nextObject,iTween.Hash("position",posVision.position,"time",2));
	}

}
