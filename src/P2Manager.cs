using UnityEngine;

/// <summary>
/// Reveals nextBtn with a win effect once every checker has lost all of its children.
/// </summary>
public class P2Manager : MonoBehaviour {
	public GameObject[] checker;
	public GameObject nextBtn;
	public GameObject WinEffect;
	bool isDone=false;
	// Use this for initialization
	void Start () {
		isDone=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDone && checkIsDone()){
			isDone=true;
			Instantiate(WinEffect,nextBtn.transform.position,Quaternion.identity);
			nextBtn.SetActive(true);
		}
	}

	/// <summary>
	/// An empty checker array counts as done on the first frame.
	/// </summary>
	bool checkIsDone(){
		foreach(GameObject g in checker){
			if(g.transform.childCount>0)
				return false;
		}
		return true;
	}
}
