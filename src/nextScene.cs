using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the scene named nameLever, either automatically at Start when autoPlay is set, or when
/// clicked.
/// </summary>
public class nextScene : MonoBehaviour
{
	public string nameLever;
	public AudioClip soundOnClick;
	public bool useLoad;
	public float DelayTime;
	public bool autoPlay = true;
	public GameObject[] thing2Destroy;
	
	// Use this for initialization
	void Start ()
	{
		if (!string.IsNullOrEmpty (nameLever) && autoPlay) {
			if (soundOnClick != null) {
				AudioSource.PlayClipAtPoint (soundOnClick, this.transform.position);
			}
			StartCoroutine (LoadLever ());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnMouseDown ()
	{
		if (!string.IsNullOrEmpty (nameLever)) {
			if (soundOnClick != null) {
				AudioSource.PlayClipAtPoint (soundOnClick, this.transform.position);
			}
			StartCoroutine (LoadLever ());
		} else {
			Debug.Log ("NO NAME LEVER");
		}
	}
	
	/// <summary>
	/// Lets UI button events reuse the mouse-click path.
	/// </summary>
	public void OnClick ()
	{
		
		Debug.Log ("On Click");
		OnMouseDown ();
	}

	public void TestClick ()
	{
		
		Debug.Log ("You're test");
	}
	
	/// <summary>
	/// Waits DelayTime, then pulses the scale for one second. It destroys every par-tagged object
	/// and thing2Destroy before loading.
	/// </summary>
	IEnumerator LoadLever() {
		yield return new WaitForSeconds(DelayTime);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale",Vector3.one*1.2f,"time",1,"looptype",iTween.LoopType.pingPong));
		yield return new WaitForSeconds(1);
		GameObject[] temp = GameObject.FindGameObjectsWithTag("par");
		foreach (GameObject g in temp) {
			Destroy(g);
		}
		foreach (GameObject g in thing2Destroy) {
			Destroy(g);
		}
		// useLoad sends the load through GameManager. Otherwise Application.LoadLevel loads the
		// scene directly.
		if (useLoad) {
			GameManager.LoadLevel (nameLever);
		} else {
			Application.LoadLevel (nameLever);
		}
	}
}
