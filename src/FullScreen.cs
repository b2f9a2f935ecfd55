using UnityEngine;

public class FullScreen : MonoBehaviour {

	/// <summary>
	/// Set in the scene: whether the banner comes back when the quit dialog closes.
	/// </summary>
	public bool EnableBanner;
}
