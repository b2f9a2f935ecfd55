// Stand-in for AppInAppAdsZoneB, the in-house ad panel on DialogQuit's img1 and img2: it fetches
// and draws nothing and keeps in a plain field whether it shows its ads.
using UnityEngine;

public class AppInAppAdsZoneB : MonoBehaviour {
	public bool showing;

	public void ShowAds(){ showing = true; }
	public void disableShit(){ showing = false; }
}
