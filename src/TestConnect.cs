using UnityEngine;

public class TestConnect : MonoBehaviour {

	/// <summary>
	/// Whether the device is online now; DialogQuit reads it each time the dialog opens.
	/// </summary>
	public bool Connected {
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}
}
