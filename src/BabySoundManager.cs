using UnityEngine;
using System.Collections.Generic;

public class BabySoundManager : MonoBehaviour {
	
	private enum SOUNDSTAGE{NON,HAPPY,SAD};
	
	public AudioClip[] happySounds,sadSounds;
	
	int waitTime=500,tempTime=0;
	
	private List<AudioClip> tempSounds;
	private SOUNDSTAGE stage=SOUNDSTAGE.NON;
	
	void Start () {
		tempTime=waitTime;
	}
	
	void Update () {
	
		if(audio==null){
			return;
		}
	
		//wait
		if(stage==SOUNDSTAGE.NON){
			return;
		}
		
		if(tempSounds==null){
			return;
		}
		
		// Counts frames, not seconds. After a clip starts, the next one comes 501 frames later
		// (500 down to -1).
		tempTime--;
		if(tempTime<0){
		
			audio.Stop();
			// The chosen array needs at least one clip.
			audio.clip=tempSounds[Random.Range(0,tempSounds.Count)];
			audio.Play();
			tempTime=waitTime;
		}
		
		
	}
	
	public void 	PlayHappySound(){
	
		if(audio==null){
			return;
		}
		
		// A repeated call returns here, so the running loop is not restarted. The other Play call
		// can still switch sets.
		if(stage==SOUNDSTAGE.HAPPY){
			return;
		}
	
		stage=SOUNDSTAGE.HAPPY;
		// -1 makes the next Update pick a clip at once.
		tempTime=-1;
		tempSounds=new List<AudioClip>(happySounds);
		Debug.Log("Baby:play sound happy");
	
	}
	
	public void 	PlaySadSound(){
	
		if(audio==null){
			return;
		}
		
		if(stage==SOUNDSTAGE.SAD){
			return;
		}
		
		stage=SOUNDSTAGE.SAD;
		tempTime=-1;
		tempSounds=new List<AudioClip>(sadSounds);
		Debug.Log("Baby:play sound sad");
	}
	
	
	public void StopSound(){
		
		Debug.Log("STOP SOUND");
		stage=SOUNDSTAGE.NON;
		
		if(audio!=null){
			audio.Stop();
		}
	}
}
