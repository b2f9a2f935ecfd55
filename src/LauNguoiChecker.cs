using UnityEngine;

/// <summary>
/// Waits until every checker object is destroyed, then swaps this scene piece out and nextObject
/// in.
/// </summary>
public class LauNguoiChecker : MonoBehaviour {

	bool isDone;
	public GameObject[] checkers;
	public GameObject nextObject;
	public Transform posVision;
	public Transform posInvision;
	// Use this for initialization
	void Start () {
		isDone=false;
		// nextObject starts at the hidden position until the step finishes.
		nextObject.transform.position=posInvision.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDone && checkDone()){
			isDone=true;
			Debug.Log("Lau xong");
			Invoke("nextStep",2);
		}
	}

	bool checkDone(){
		foreach (GameObject go in checkers) {
				// Destroyed GameObjects compare equal to null in Unity, so an empty array finishes
				// at once.
				if(go!=null)
					return false;
		}
		return true;
	}

	/// <summary>
	/// Runs two seconds after completion. It disables the collider so nothing more can be clicked.
	/// </summary>
	void nextStep(){
		collider2D.enabled=false;
		iTween.MoveTo(transform.parent.gameObject,posInvision.position,2);
		iTween.MoveTo(nextObject,posVision.position,2);
	}
}
