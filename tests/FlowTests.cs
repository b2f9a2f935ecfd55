/*
 * Drives the game's flow components (ActiveOther switches, animation and sound helpers, the quit
 * dialog, the ads manager, scene changes and win checks) by building objects through Host,
 * stepping frames and sending messages, then asserting on activity, positions, audio and recorded
 * engine state. Each test starts from Engine.Reset in the Host constructor, and tests run one at a
 * time, because they read shared static records such as MyAdsManager.interstitial,
 * BannerView.made, Application.openedURL and AudioSource.playedAtPoint. Run converts seconds into
 * 0.02 s frames, so Run(1) is 50 steps.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class FlowTests : Host {
	[Fact]
	public void ActiveOther_ActiveModeWaitsHiddenToTheRightAndFliesBackOnTap(){
		// The target starts at (1,0), and after the first step it is expected hidden at (6,0),
		// five units to its right, until the switch is tapped.
		GameObject thing = Obj("thing", 1, 0);
		ActiveOther a = Obj("switch").AddComponent<ActiveOther>();
		a.thing2control = thing;
		a.myMode = ActiveOther.ACTIVEMODE.ACTIVE;
		a.useFlyEffect = a.ActiveOnClick = true;
		Engine.Step();
		Assert.False(thing.activeSelf);
		Near(V(6, 0), thing.transform.position);
		Tap(a.gameObject);
		Assert.True(thing.activeSelf);
		// Run(0.5f) is 25 frames; an x between 2 and 5 shows the target gliding back rather than
		// jumping.
		Run(0.5f);
		Assert.InRange(thing.transform.position.x, 2f, 5f);
		// After 30 more frames (1.1 s in all) the fly-back has finished at the original (1,0).
		Run(0.6f);
		Near(V(1, 0), thing.transform.position);
	}

	[Fact]
	public void ActiveOther_HidesOnStartWhenChildlessWhenDestroyedAndAfterItsDelay(){
		// Each switch gets its own target at (3,0) from the Switch helper, so the four modes can
		// be checked side by side.
		ActiveOther onStart = Switch(), noChild = Switch(), onDestroy = Switch(), delayed = Switch();
		onStart.ActiveOnStart = true;
		noChild.ActiveIfNoChild = true;
		// Parenting kid under noChild gives ActiveIfNoChild a child to wait for.
		GameObject kid = Obj("kid", 0, 0, noChild.gameObject);
		onDestroy.ActiveOnDestroy = true;
		delayed.ActiveOnClick = delayed.usedelay = true;
		delayed.delayTime = 1;
		Engine.Step();
		Assert.False(onStart.thing2control.activeSelf);
		// Without useFlyEffect the ActiveOnStart target is hidden but left where it was, at (3,0).
		Near(V(3, 0), onStart.thing2control.transform.position);
		Assert.True(noChild.thing2control.activeSelf && onDestroy.thing2control.activeSelf);
		Destroy(kid);
		Destroy(onDestroy.gameObject);
		Tap(delayed.gameObject);
		// Two frames give the destroyed child and object time to be gone before the checks below.
		Frames(2);
		Assert.False(noChild.thing2control.activeSelf);
		Assert.False(onDestroy.thing2control.activeSelf);
		// The delayed switch still shows its target at once on the tap; delayTime only governs
		// when it hides again.
		Assert.True(delayed.thing2control.activeSelf);
		// 50 frames equal the 1 s delayTime, after which the target is hidden.
		Run(1);
		Assert.False(delayed.thing2control.activeSelf);
		// A switch with no thing2control is tapped with no assertion, so the test only requires
		// that the tap does not throw.
		ActiveOther noTarget = Obj("switch").AddComponent<ActiveOther>();
		noTarget.ActiveOnClick = true;
		Engine.Step();
		Tap(noTarget.gameObject);
	}

	static ActiveOther Switch(){
		ActiveOther a = Obj("switch").AddComponent<ActiveOther>();
		a.thing2control = Obj("thing", 3, 0);
		return a;
	}

	[Fact]
	public void AnimationSetValue_HoldsTheAnimatorForItsDelayThenTakesTheEvents(){
		GameObject g = Obj("baby");
		Animator ani = g.AddComponent<Animator>();
		// The collider must be enabled: the next test shows a disabled one keeps the Animator off
		// past the delay.
		g.AddComponent<Collider2D>();
		AudioSource au = g.AddComponent<AudioSource>();
		AnimationSetValue s = g.AddComponent<AnimationSetValue>();
		s.delay = 1;
		s.speed = 2;
		s.nextStepID = 5;
		Engine.Step();
		// During the 1 s delay the Animator stays disabled, but speed 2 is already applied.
		Assert.False(ani.enabled);
		Assert.Equal(2, ani.speed);
		// 1.05 s is just past the delay.
		Run(1.05f);
		Assert.True(ani.enabled);
		g.SendMessage("setStageValue", 3);
		Assert.Equal(3, ani.GetInteger("stage"));
		// setManuelStageValue writes nextStepID (5) into the "stage" integer.
		g.SendMessage("setManuelStageValue");
		Assert.Equal(5, ani.GetInteger("stage"));
		s.setIntValue("mood", 1);
		Assert.Equal(1, ani.GetInteger("mood"));
		g.SendMessage("PlaySound");
		Assert.True(au.isPlaying);
		g.SendMessage("StopSound");
		Assert.False(au.isPlaying);
		g.SendMessage("Disable");
		Assert.False(ani.enabled);
		g.SendMessage("DestroyItself");
		// One step lets DestroyItself finish, so the Unity-style null comparison holds.
		Engine.Step();
		Assert.True(g == null);
	}

	[Fact]
	public void AnimationSetValue_StaysOffWithoutAnEnabledColliderAndPlaysItsOwnClipAtPoint(){
		GameObject g = Obj("baby");
		Animator ani = g.AddComponent<Animator>();
		g.AddComponent<Collider2D>().enabled = false;
		AudioSource au = g.AddComponent<AudioSource>();
		AnimationSetValue s = g.AddComponent<AnimationSetValue>();
		s.delay = 0.5f;
		// With a sound assigned, PlaySound is expected to play it at a point instead of through
		// the object's AudioSource.
		s.sound = new AudioClip();
		Run(1);
		Assert.False(ani.enabled);
		g.SendMessage("PlaySound");
		Assert.Same(s.sound, AudioSource.playedAtPoint);
		Assert.False(au.isPlaying);
	}

	[Fact]
	public void BabySoundManager_PicksANewClipEvery501FramesSwitchesSetsAndStops(){
		GameObject g = Obj("baby");
		AudioSource au = g.AddComponent<AudioSource>();
		BabySoundManager b = g.AddComponent<BabySoundManager>();
		AudioClip happy = new AudioClip(), sad = new AudioClip();
		b.happySounds = new[] { happy };
		b.sadSounds = new[] { sad };
		Engine.Step();
		b.PlayHappySound();
		Engine.Step();
		Assert.Same(happy, au.clip);
		Assert.True(au.isPlaying);
		// Clearing the clip makes the next automatic pick visible.
		au.clip = null;
		b.PlayHappySound();
		// After the second PlayHappySound, 500 frames leave the cleared clip empty and the 501st
		// frame sets it again.
		Frames(500);
		Assert.Null(au.clip);
		Engine.Step();
		Assert.Same(happy, au.clip);
		b.PlaySadSound();
		Engine.Step();
		Assert.Same(sad, au.clip);
		// After StopSound, 600 frames pass without any new clip being picked.
		b.StopSound();
		Assert.False(au.isPlaying);
		au.clip = null;
		Frames(600);
		Assert.Null(au.clip);
	}

	[Fact]
	public void DialogQuit_FollowsTheConnectionEachTimeItOpensAndContinuesQuitsOrOpensTheStore(){
		// The dialog's open handling is expected to find these named objects: a connection tester,
		// a camera with the banner enabled, and the ads manager.
		Obj("LoadAdsApp").AddComponent<TestConnect>();
		Obj("CameraP").AddComponent<FullScreen>().EnableBanner = true;
		Obj("ads").AddComponent<MyAdsManager>();
		GameObject d = Obj("dialog");
		DialogQuit q = d.AddComponent<DialogQuit>();
		q.rateButt = Obj("rate"); q.bg1 = Obj("bg1"); q.bg2 = Obj("bg2"); q.frames = Obj("frames");
		q.no1 = Obj("no1"); q.no2 = Obj("no2"); q.yes1 = Obj("yes1"); q.yes2 = Obj("yes2");
		q.img1 = Obj("img1");
		q.img2 = Obj("img2");
		AppInAppAdsZoneB ad1 = q.img1.AddComponent<AppInAppAdsZoneB>(), ad2 = q.img2.AddComponent<AppInAppAdsZoneB>();
		// The dialog starts inactive, so each later SetActive(true) runs its open handling afresh.
		d.SetActive(false);
		Engine.Step();
		// Pausing time and audio first makes it visible that ContinueGame undoes both.
		Time.timeScale = 0;
		AudioListener.pause = true;
		d.SetActive(true);
		// While online the first set of background, button and images is shown and both ad zones
		// start showing.
		Assert.True(q.bg1.activeSelf && q.yes1.activeSelf && q.img1.activeSelf);
		Assert.False(q.bg2.activeSelf || q.yes2.activeSelf);
		Assert.True(ad1.showing && ad2.showing);
		q.ContinueGame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(BannerView.made[0].shown);
		Assert.False(d.activeSelf);
		// Going offline before reopening switches the dialog to its second set and hides the rate
		// button, images and ads.
		Application.internetReachability = NetworkReachability.NotReachable;
		d.SetActive(true);
		Assert.True(q.bg2.activeSelf && q.no2.activeSelf);
		Assert.False(q.bg1.activeSelf || q.rateButt.activeSelf || q.img1.activeSelf || q.img2.activeSelf);
		Assert.False(ad1.showing || ad2.showing);
		q.MoreGame();
		Assert.Equal("market://details?id=" + DialogQuit.myURL, Application.openedURL);
		// Time is paused again so that QuitGame restoring timeScale to 1 can be observed.
		Time.timeScale = 0;
		q.QuitGame();
		Assert.True(Application.quitted);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MyAdsManager_KeepsOneBannerAndInterstitialAndReplacesAClosedInterstitial(){
		Obj("ads").AddComponent<MyAdsManager>();
		Engine.Step();
		InterstitialAd first = MyAdsManager.interstitial;
		MyAdsManager.ShowBanner();
		// A second manager must not create another banner or replace the existing interstitial.
		Obj("ads again").AddComponent<MyAdsManager>();
		Engine.Step();
		Assert.Single(BannerView.made);
		Assert.Same(first, MyAdsManager.interstitial);
		Assert.False(BannerView.made[0].shown);
		MyAdsManager.ShowBanner();
		Assert.True(BannerView.made[0].shown);
		MyAdsManager.HideBanner();
		Assert.False(BannerView.made[0].shown);
		// shown is reset so the next ShowInterStitial call is what sets it.
		first.shown = false;
		MyAdsManager.ShowInterStitial();
		Assert.True(first.shown);
		// Closing an interstitial makes the manager load a fresh one in its place.
		first.Close();
		InterstitialAd second = MyAdsManager.interstitial;
		Assert.NotSame(first, second);
		Assert.True(second.IsLoaded());
		second.Close();
		Assert.NotSame(second, MyAdsManager.interstitial);
		// An interstitial that is not loaded is not shown.
		MyAdsManager.interstitial.loaded = false;
		MyAdsManager.ShowInterStitial();
		Assert.False(MyAdsManager.interstitial.shown);
		MyAdsManager.ShowMoreGame();
		Assert.Equal(MyAdsManager.myURL, Application.openedURL);
	}

	[Fact]
	public void OtherSound_PlaysItsClip(){
		OtherSound o = Obj("sound").AddComponent<OtherSound>();
		o.mySound = new AudioClip();
		o.gameObject.SendMessage("PlayOtherSound");
		Assert.Same(o.mySound, AudioSource.playedAtPoint);
	}

	[Fact]
	public void P2Manager_ShowsTheNextButtonWithTheWinEffectOnceNoCheckerHasChildren(){
		// Each checker starts with one child; the next button should appear only when both are
		// empty.
		GameObject c1 = Obj("c1"), c2 = Obj("c2"), k1 = Obj("k1", 0, 0, c1), k2 = Obj("k2", 0, 0, c2);
		GameObject next = Obj("next", 3, 0);
		next.SetActive(false);
		P2Manager p = Obj("p2").AddComponent<P2Manager>();
		p.checker = new[] { c1, c2 };
		p.nextBtn = next;
		p.WinEffect = Prefab("fx");
		Engine.Step();
		Destroy(k1);
		// With one checker still holding a child, three frames pass and the button stays hidden.
		Frames(3);
		Assert.False(next.activeSelf);
		Destroy(k2);
		Frames(2);
		Assert.True(next.activeSelf);
		// Exactly one effect is spawned, at the next button's position (3,0).
		Near(V(3, 0), Assert.Single(Tagged("fx")).transform.position);
		Frames(10);
		// Ten more frames add no second effect, so the win fires once.
		Assert.Single(Tagged("fx"));
	}

	[Fact]
	public void WinButton_WinsOnceItsChildIsActiveWithTheEffectAndAPulse(){
		GameObject b = Obj("button", 1, 1);
		GameObject check = Obj("check", 1, 1, b);
		WinButton w = b.AddComponent<WinButton>();
		w.winEffect = Prefab("fx");
		Engine.Step();
		// The check child is expected to be hidden from the first step until it is turned on.
		Assert.False(check.activeSelf);
		Assert.False(w.isWin());
		check.SetActive(true);
		Engine.Step();
		Assert.True(w.isWin());
		// The effect spawns at the button's own position (1,1).
		Near(V(1, 1), Assert.Single(Tagged("fx")).transform.position);
		Run(0.75f);
		// A scale between 1.05 and 1.2 after 0.75 s shows the button pulsing.
		Assert.InRange(b.transform.localScale.x, 1.05f, 1.2f);
		Run(1);
		Assert.Single(Tagged("fx"));
	}

	[Fact]
	public void NextScene_AutoPlayWaitsPulsesClearsThenLoadsThroughGameManager(){
		Obj("ads").AddComponent<MyAdsManager>();
		GameObject par = Obj("spark"), junk = Obj("junk");
		par.tag = "par";
		nextScene n = Obj("next").AddComponent<nextScene>();
		n.nameLever = "Bath";
		n.soundOnClick = new AudioClip();
		n.useLoad = true;
		n.DelayTime = 0.5f;
		n.thing2Destroy = new[] { junk };
		Engine.Step();
		// shown is cleared after the first step, so the assertion at the end can only pass if an
		// ad is shown at load time.
		MyAdsManager.interstitial.shown = false;
		// With autoPlay left at its default, the click sound is played at start.
		Assert.Same(n.soundOnClick, AudioSource.playedAtPoint);
		// 70 frames in, nothing is loaded, the button is scaled up and the "par"-tagged object
		// still exists.
		Run(1.4f);
		Assert.Null(Application.loadedLevelName);
		Assert.True(n.transform.localScale.x > 1);
		Assert.True(par != null);
		// Ten more frames (1.6 s in all) load "Bath" and remove both the "par"-tagged object and
		// thing2Destroy.
		Run(0.2f);
		Assert.Equal("Bath", Application.loadedLevelName);
		Assert.True(par == null && junk == null);
		Assert.True(MyAdsManager.interstitial.shown);
	}

	[Fact]
	public void NextScene_WithoutAutoPlayWaitsForTheTapAndWithoutUseLoadShowsNoAd(){
		Obj("ads").AddComponent<MyAdsManager>();
		nextScene n = Obj("next").AddComponent<nextScene>();
		n.nameLever = "Home";
		n.autoPlay = false;
		n.thing2Destroy = new GameObject[0];
		// With autoPlay off, 100 frames pass without any load.
		Run(2);
		Assert.Null(Application.loadedLevelName);
		MyAdsManager.interstitial.shown = false;
		n.OnClick();
		Run(1.1f);
		Assert.Equal("Home", Application.loadedLevelName);
		// useLoad is left at its default here, and no interstitial is shown.
		Assert.False(MyAdsManager.interstitial.shown);
	}

	[Fact]
	public void SetLayer_SetsTheSortingOrderAndLayer(){
		GameObject g = Obj("item");
		SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
		setLayer s = g.AddComponent<setLayer>();
		s.LayerSort = 7;
		s.LayerName = "frontground";
		Engine.Step();
		Assert.Equal(7, sr.sortingOrder);
		Assert.Equal("frontground", sr.sortingLayerName);
	}

	[Fact]
	public void RandomSpawn_ShowsOneOfItsSprites(){
		GameObject g = Obj("toy");
		SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
		RandomSpawn r = g.AddComponent<RandomSpawn>();
		r.s = new[] { new Sprite(), new Sprite() };
		Engine.Step();
		// The sprite only has to be one of the two given; which one is not checked.
		Assert.Contains(sr.sprite, r.s);
	}
}
