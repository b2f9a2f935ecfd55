using UnityEngine;

/// <summary>
/// Plays a list of clips on the attached AudioSource while the game's sound is paused for its
/// lifetime.
/// </summary>
public class MusicPlayer : MonoBehaviour {
	
	private int currentSound;
	public AudioClip[] sounds;
	public GameObject soundEffect;
	
	// Use this for initialization
	void Start () {
		// This pairs with GameManager.PlaySound in OnDestroy.
		GameManager.PauseSound();
		audio.clip=sounds[currentSound];
		soundEffect.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayMusic(){
		Debug.Log ("Play Music");
		soundEffect.SetActive(true);
		audio.Play();


	
	}

	public void StopMusic(){
		Debug.Log ("Stop Music");
		// Pause rather than Stop, so PlayMusic resumes from the same position.
		audio.Pause();
		soundEffect.SetActive(false);
	}

	public void NextMusic(){
		UpdateCurrentSound(1);
		PlayMusic();

	}
	
	public void PreMusic(){
		UpdateCurrentSound(-1);
		PlayMusic();
	}

	/// <summary>
	/// Wraps the index around both ends: with 3 clips, 2+1 gives 0 and 0-1 gives 2. The current
	/// clip is stopped before the new one is assigned.
	/// </summary>
	void UpdateCurrentSound(int step){
		currentSound += step;

		if (currentSound < 0) {
						currentSound=sounds.Length-1;
				}
		if (currentSound > sounds.Length-1) {
				currentSound=0;
			}
		audio.Stop ();
		audio.clip=sounds[currentSound];
		
	}

	void OnDestroy(){
		GameManager.PlaySound ();
	}



}
