/*
 * Shows or hides a target object when triggered by scene start, a click on this object, this
 * object's own destruction, or this object losing all its children. The trigger can be delayed,
 * and can spawn an effect, play a sound and destroy this object afterwards. In ACTIVE mode, Start
 * moves the target aside and hides it. doActive then shows it again and moves or flies it back to
 * where it began.
 */
using UnityEngine;

public class ActiveOther : MonoBehaviour {
	
	public GameObject thing2control;
	public enum ACTIVEMODE {ACTIVE,DISACTIVE};
	public ACTIVEMODE myMode=ACTIVEMODE.DISACTIVE;
	public bool useFlyEffect=false,ActiveOnStart=false,ActiveOnDestroy=false,ActiveOnClick=false,ActiveIfNoChild=false;
	public bool usedelay=false;
	public bool DestroyMeAfterActive=false;
	Vector3 correctPos;
	
	public float delayTime=0;
	
	#region effects
	public GameObject winEffect;
	public AudioClip soundOnAction;
	#endregion
	
	void Awake(){
	}
	
	void Start () {
		if(myMode==ACTIVEMODE.ACTIVE){
			// Only ACTIVE mode records correctPos. The target starts 5 units along +x and hidden,
			// so doActive can fly it back. DISACTIVE mode leaves the target where it stands.
			correctPos=thing2control.transform.position;
			//fly to left
			thing2control.transform.position=correctPos+new Vector3(5,0,0);
			thing2control.SetActive(false);	
		}
		if(ActiveOnStart){
			ActiveThing();
		}
		
	}
	
	void Update () {
		if(ActiveIfNoChild){
			if(transform.childCount==0){
				
				Debug.Log("ZERO ACTIVE");
				// Cleared before ActiveThing runs, so the trigger fires once instead of on every
				// frame while the object has no children.
				ActiveIfNoChild=false;
				ActiveThing();
			}
			
		}
	}
	
	void OnMouseDown(){
		if(ActiveOnClick){	
			ActiveThing();
			
		}	
	}
	
	public void ActiveThing(){
		if(usedelay){
			// Invoke finds doActive by its name string, so renaming doActive means changing this
			// string too.
			Invoke("doActive",delayTime);	
		}else{
			doActive();
		}	
		
	}
	
	void doActive(){
		
		if(winEffect!=null){
			// The effect and the sound are placed at the world origin, not at this object's
			// position.
			Instantiate(winEffect,Vector3.zero,Quaternion.identity);
		}
		
		if(soundOnAction!=null){
			AudioSource.PlayClipAtPoint(soundOnAction,Vector3.zero);
		}
		
		Debug.Log("active "+thing2control);
		if(myMode==ACTIVEMODE.ACTIVE){
			thing2control.SetActive(true);	
			if(useFlyEffect){
				iTween.MoveTo(thing2control,correctPos,1.0f);		
			}else{
				thing2control.transform.position=correctPos;	
			}
		}
		if(myMode==ACTIVEMODE.DISACTIVE){
			if(thing2control!=null){
				thing2control.SetActive(false);	
			}
			
		}
		
		
		if(DestroyMeAfterActive){
			// Destroying the object runs OnDestroy, so if ActiveOnDestroy is also set, ActiveThing
			// runs a second time.
			Destroy(gameObject);
		}
	}
	
	void OnDestroy(){
		if(ActiveOnDestroy){
			if(usedelay){
				Debug.Log("It Destroy,so u cant use delay,Remove delay mode");
			}
			ActiveThing();
		}
	
	}	
}
