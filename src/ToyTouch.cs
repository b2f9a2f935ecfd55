using UnityEngine;

/// <summary>
/// A clickable toy that plays its child's animation for five seconds while the other game buttons
/// are locked.
/// </summary>
public class ToyTouch : MonoBehaviour {
	public Transform onTargetPos;
	public Animator baby;
	private GameObject[] buttons;
	private Animator toyAni;

	// Use this for initialization
	void Start () {
		toyAni=transform.GetChild(0).GetComponent<Animator>();
		toyAni.enabled=false;
		toyAni.speed=0;
		// The buttons are collected once at Start. Entries destroyed later become null, hence the
		// null checks.
		buttons=GameObject.FindGameObjectsWithTag("GameButton");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Snaps the toy to its target at unit scale, then starts the frozen child Animator.
		transform.position=onTargetPos.position;
		transform.localScale=Vector3.one;
		toyAni.speed=1;
		toyAni.enabled=true;
		AnimatorStateInfo animationState = toyAni.GetCurrentAnimatorStateInfo(0);
		Debug.Log(animationState.length);
		if(audio != null){
			audio.Play();
		}

		foreach(GameObject g in buttons){
			if(g!=null)
			g.collider2D.enabled=false;
		}
		// Points the eyes at the toy and sets the baby to stage 2 until nextStep restores the
		// buttons and mouse tracking and destroys the toy.
		EyeController.LookObject(transform.GetChild(0).gameObject);
		baby.SetInteger("stage",2);
		Invoke("nextStep",5);
	}
	
	void nextStep(){
		if(audio != null){
			audio.Stop();
		}

		foreach(GameObject g in buttons){
			if(g!=null)
				g.collider2D.enabled=true;
		}
		EyeController.LookMouse();
		Destroy(gameObject);
	}
}
