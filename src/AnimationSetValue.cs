/*
 * Wraps this object's Animator so that animation events or other scripts can set its integer
 * "stage" parameter, delay its start, destroy the object and play or stop a sound.
 */
using UnityEngine;

public class AnimationSetValue : MonoBehaviour {
	Animator ani;
	public float speed=1;
	public int nextStepID=0;
	public float delay=0;
	
	public AudioClip sound;
	
	public void Start (){
		ani=GetComponent<Animator>();
	
		// With a nonzero delay, the Animator stays off until comeBack runs; comeBack turns it on
		// only if an enabled 2D collider is attached.
		if(delay!=0){
			ani.enabled=false;
			Invoke("comeBack",delay);	
		}
		
		ani.speed=speed;					
	}
	
	public void comeBack(){
		if(collider2D!=null && collider2D.enabled){
			ani.enabled=true;		
		}	
	}
	
	
	public void setIntValue(string key,int value){
		ani.SetInteger(key,value);
	}	
	
	public void setStageValue(int value){
		ani.SetInteger("stage",value);
	}
	
	public void setManuelStageValue(){
		ani.SetInteger("stage",nextStepID);
	}
	
	public void Disable(){
		ani.enabled=false;
	}
	
	public void DestroyItself(){
		Destroy(gameObject);
	}
	
	
	public void PlaySound(){
		// Without an assigned clip, the object's own AudioSource is used, and StopSound can stop
		// only that one.
		if(sound==null){
				
			if(audio!=null){
				audio.Play();	
			}
			
		}else{
			AudioSource.PlayClipAtPoint(sound,transform.position);	
		}
		
	}
	
	public void StopSound(){
		if(sound==null){
			if(audio!=null){
				audio.Stop();	
			}
			
		}
	}
}
