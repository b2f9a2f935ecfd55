/*
 * Watches a set of sprite slots each frame and shows winCheker once, the first time the winning
 * condition holds.
 */
using UnityEngine;

public class CheckWin : MonoBehaviour {

	public SpriteRenderer[] MySr;
	public SpriteRenderer ao;
	public SpriteRenderer quan;
	public SpriteRenderer bigClother;
	public GameObject winCheker;
	// Use this for initialization
	private bool isDone=false;
	void Start () {
		winCheker.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDone && isWin()){
			// Every MySr needs a sprite, and so do either both ao and quan or bigClother alone.
			if((ao.sprite!=null && quan.sprite!=null) || bigClother.sprite!=null){
				isDone=true;
				winCheker.SetActive(true);
			}
		}
	}
	/// <summary>
	/// An empty MySr array counts as filled.
	/// </summary>
	bool isWin(){
		foreach(SpriteRenderer sr in MySr){
			if(sr.sprite==null)
				return false;
		}
		return true;
	}
}
