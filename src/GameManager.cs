using UnityEngine;

/// <summary>
/// Sits on the object that plays the game's own music, in its AudioSource.
/// </summary>
public class GameManager : MonoBehaviour {

	private static GameManager instance;

	void Awake () {
		instance=this;
	}

	/// <summary>
	/// Shows the interstitial, when one is loaded, on the way to the level.
	/// </summary>
	public static void LoadLevel(string name){
		MyAdsManager.ShowInterStitial();
		Application.LoadLevel(name);
	}

	public static void PauseSound(){
		if(instance!=null){
			instance.audio.Pause();
		}
	}

	public static void PlaySound(){
		if(instance!=null){
			instance.audio.Play();
		}
	}
}
