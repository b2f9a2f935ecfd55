/*
 * Shows a quit-confirmation dialog whose layout depends on the Connected flag of a TestConnect
 * component on the "LoadAdsApp" object. With a connection it shows the first background, frames,
 * rate button, first yes/no pair and two ad images; without one it shows the second background and
 * second yes/no pair. Awake makes this choice once, and OnEnable repeats it on every showing while
 * also starting or stopping ads on the images. Its buttons resume play, quit, or open a store
 * page.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogQuit :  MonoBehaviour {
	public GameObject rateButt;
	public GameObject bg1;
	public GameObject bg2;
	public GameObject frames;
	public GameObject no1;
	public GameObject no2;
	public GameObject yes1;
	public GameObject yes2;
	public GameObject img1;
	public GameObject img2;
    TestConnect Connect;

	public static string myURL ="com.garralio.MommyLittleBabyCare";
	void  Start (){
		
	}

	void  Awake (){
        // Awake runs before the first OnEnable, so Connect is set before OnEnable reads it; a
        // missing object or component makes both methods throw.
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
        } else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
            img1.SetActive(false);
            img2.SetActive(false);
        }
        
	}
    
	void OnEnable (){
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
            // ShowAds is called only after both images have been activated above.
            img1.GetComponent<AppInAppAdsZoneB>().ShowAds();
            img2.GetComponent<AppInAppAdsZoneB>().ShowAds();
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
            // The ad component is stopped only on an image that is itself active, before that
            // image is hidden.
            if (img1.activeSelf)
            {
                img1.GetComponent<AppInAppAdsZoneB>().disableShit();
            }
            if (img2.activeSelf)
            {
                img2.GetComponent<AppInAppAdsZoneB>().disableShit();
            }
            img1.SetActive(false);
            img2.SetActive(false);
        }
	}

    /// <summary>
    /// Switches to the offline layout but leaves img1 and img2 as they are, unlike OnEnable.
    /// </summary>
    public void disableA()
    {
		rateButt.SetActive(false);
		bg1.SetActive(false);
		bg2.SetActive(true);
		frames.SetActive(false);
		no1.SetActive(false);
		yes1.SetActive(false);
		no2.SetActive(true);
		yes2.SetActive(true);
	}
	void  Update (){
	}

	public void  QuitGame (){
		// Clears the audio pause and restores normal time flow before quitting.
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.Quit ();
	}

	public void  ContinueGame (){
		AudioListener.pause = false;
		Time.timeScale = 1;
		// The banner returns only if the FullScreen component on "CameraP" has EnableBanner set;
		// the dialog then hides itself.
		if (GameObject.Find("CameraP").GetComponent<FullScreen>().EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
		gameObject.SetActive(false);
       
	}

	public void  MoreGame (){
		Application.OpenURL ("market://details?id=" + myURL);
	}

	public void  OtherGame (){
		
	}
}
