/*
 * Pulses the object's scale as a hint and keeps its Animator frozen until the object is clicked.
 */
using UnityEngine;

public class Clock : MonoBehaviour {
	private Animator myAni;
	public GameObject dark;
	public Animator baby;
	// Use this for initialization
	void Start () {
		myAni=GetComponent<Animator>();
		myAni.speed=0;
		myAni.enabled=false;
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1.1f,1.1f,1),"time",0.5f,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		myAni.speed=1;
		myAni.enabled=true;
	}

	/// <summary>
	/// Sets the baby animator to stage 3 and destroys this object three seconds later.
	/// </summary>
	public void nextStep(){
		Debug.Log("OK");
		baby.SetInteger("stage",3);
		Destroy(gameObject,3);


	}
}
