using UnityEngine;

public class OtherSound : MonoBehaviour {

	public AudioClip mySound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayOtherSound(){
		// Plays at the world origin, not at this object's position.
		AudioSource.PlayClipAtPoint(mySound,Vector3.zero);
	}
}
