/*
 * Turns a button release into a MusicPlayer call: previous, next, or a play/stop toggle.
 */
using UnityEngine;

public class ButtonMusic : ButtonAction {
	public enum TYPE{PRE,PLAY,NEXT}
	public TYPE myType=TYPE.PLAY;

	public MusicPlayer player;

	public override void doAction ()
	{
		switch(myType){
			case TYPE.PLAY:
			 
				Debug.Log("PressPlay");
				// The base class has already applied the toggled sprite, so a non-start sprite
				// means the button was just switched on.
				if(sr.sprite != StartSprite){
					player.PlayMusic();
					
				}
				else {
					player.StopMusic();
				}
				break;
			case TYPE.NEXT:
				player.NextMusic();
				break;
			case TYPE.PRE:
				player.PreMusic();
				break;
		}
	}
}
