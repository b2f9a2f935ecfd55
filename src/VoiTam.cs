using UnityEngine;

/// <summary>
/// A hold-to-pour tap. Pressing shows the water effect and collider, and releasing hides them.
/// </summary>
public class VoiTam : MonoBehaviour {

	public GameObject WaterEffect;
	public GameObject WaterCol;
	public Transform[] waterTrans;
	public Transform invisionPos;
	public Transform visionPos;
	public GameObject[] waterDrops;
	public GameObject nextObject;

	private bool isActive;
	private int beginChild;
	// Use this for initialization
	void Awake(){
		isActive=false;
		foreach(var drop in waterDrops){
			drop.SetActive (false);
		}
		WaterEffect.SetActive(false);
		WaterCol.SetActive(false);
		foreach(Transform t in waterTrans){
			this.beginChild+=t.childCount;
		}
		Debug.Log("num="+beginChild);
		transform.parent.gameObject.SetActive(false);
	}
	void Update () {
		// The first active drop acts as a once-only flag, so the drops appear and the parent
		// slides out only once. waterDrops must not be empty.
		if(isActive && checkDone() && !waterDrops[0].activeSelf){
			foreach(var drop in waterDrops){
				drop.SetActive (true);
			}
			iTween.MoveTo(transform.parent.gameObject,invisionPos.position,2);
			iTween.MoveTo(nextObject,visionPos.position,2);
		}
	}

	void OnMouseDown(){
		if(!isActive){
			isActive=true;
		}
		if(!WaterEffect.activeSelf){
			WaterEffect.SetActive(true);
			WaterCol.SetActive(true);
			if(audio!=null)
				audio.Play();
		}
	}

	void OnMouseUp(){ 
		if(WaterEffect.activeSelf){
			WaterEffect.SetActive(false);
			WaterCol.SetActive(false);
			if(audio!=null)
				audio.Stop();
		}
	}

	bool checkDone(){
		if (!isActive) {
						return false;
				}
		int numCur = 0;
		foreach(Transform t in waterTrans){
			numCur+=t.childCount;
		}
		// Done once the combined child count of waterTrans equals the count recorded in Awake.
		if(numCur==beginChild){
			return true;
		}
		return false;
	}
}
