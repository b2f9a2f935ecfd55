/*
 * Plays a random happy or sad clip over and over, with a gap counted in frames. PlayHappySound and
 * PlaySadSound choose the mood, and StopSound clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BabySoundManager : MonoBehaviour {
	
	private enum SOUNDSTAGE{NON,HAPPY,SAD};
	
	public AudioClip[] happySounds,sadSounds;
	
	/// <summary>
	/// Counts Update calls, not seconds: at 60 frames per second, a gap of 500 frames is about 8
	/// seconds.
	/// </summary>
	int waitTime=500,framesLeft=0;
	
	private List<AudioClip> currentSounds;
	private SOUNDSTAGE stage=SOUNDSTAGE.NON;
	
	void Start () {
		framesLeft=waitTime;
	}
	
	void Update () {
	
		if(audio==null){
			return;
		}
	
		//wait
		if(stage==SOUNDSTAGE.NON){
			return;
		}
		
		if(currentSounds==null){
			return;
		}
		
		framesLeft--;
		if(framesLeft<0){
		
			audio.Stop();
			// Random.Range with int arguments excludes its upper bound, so the index runs from 0
			// to Count-1.
			audio.clip=currentSounds[Random.Range(0,currentSounds.Count)];
			audio.Play();
			framesLeft=waitTime;
		}
		
		
	}
	
	public void 	PlayHappySound(){
	
		if(audio==null){
			return;
		}
		
		// Calling for the mood already set returns early, so the clip that is playing is not cut
		// off.
		if(stage==SOUNDSTAGE.HAPPY){
			return;
		}
	
		stage=SOUNDSTAGE.HAPPY;
		// Setting -1 makes the next Update play a clip at once, then wait waitTime frames.
		framesLeft=-1;
		currentSounds=new List<AudioClip>(happySounds);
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
		framesLeft=-1;
		currentSounds=new List<AudioClip>(sadSounds);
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
