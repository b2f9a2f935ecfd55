/*
 * Waits for its first child to be switched on by other code, then marks a win once. It logs "WIN",
 * creates winEffect at its own position if one is set, and starts a pulse that grows x and y by
 * 0.2 over 1.5 s and back, repeating.
 */
using UnityEngine;

public class WinButton : MonoBehaviour {

	public GameObject winEffect;
	private GameObject winCheck;
	private bool isDone;
	
	void Start () {
		isDone = false;
		// Needs at least one child, and the child starts hidden.
		winCheck = this.transform.GetChild(0).gameObject;
		winCheck.SetActive(false);
	}

	void Update () {
		MakeWin();
	}

	public bool isWin(){
		return isDone;
	}

	public void MakeWin(){
		// isDone makes sure the win effect runs only once, even though Update calls this every
		// frame.
		if(!isDone){
			if(winCheck.activeSelf){
				Debug.Log ("WIN");
				isDone = true;
				if(winEffect!=null){
					Instantiate(winEffect, this.transform.position, Quaternion.identity);
				}
				Vector3 scale = this.transform.localScale;
				scale += new Vector3(0.2f, 0.2f, 0f);
				iTween.ScaleTo(this.gameObject, iTween.Hash("scale",scale, "time", 1.5f, "looptype", iTween.LoopType.pingPong));
			}
		}
	}

}
