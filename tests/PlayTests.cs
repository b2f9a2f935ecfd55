/*
 * Drives the play components (music player and buttons, dress-up choices, the wardrobe win check,
 * the clock, QuanAction, SuperDrag, MoveEffect and ToyTouch) by sending the mouse messages a user
 * would produce and moving Input.mousePosition for drags. The tests use positions directly as
 * pointer values, so a pointer move of (2,0) is expected to move an item by (2,0). Waits use Run
 * at 0.02 s a frame, and positions are compared with Near.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Host {
	[Fact]
	public void MusicPlayer_ButtonsTogglePlayAndWrapTheClipsWhileTheGameMusicWaits(){
		GameObject game = Obj("music");
		game.AddComponent<GameManager>();
		AudioSource music = game.AddComponent<AudioSource>();
		// Game music already playing lets the test show the player pausing it on start and
		// resuming it after the player is destroyed.
		music.Play();
		GameObject p = Obj("player");
		MusicPlayer mp = p.AddComponent<MusicPlayer>();
		AudioSource au = p.AddComponent<AudioSource>();
		mp.sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		mp.soundEffect = Obj("notes");
		ButtonMusic play = Button(mp, ButtonMusic.TYPE.PLAY), next = Button(mp, ButtonMusic.TYPE.NEXT), pre = Button(mp, ButtonMusic.TYPE.PRE);
		// canSwith with OnSwithSprite makes the play button swap its sprite while playing and swap
		// back when stopped.
		play.canSwith = true;
		play.OnSwithSprite = new Sprite();
		Engine.Step();
		Assert.False(music.isPlaying);
		Assert.Same(mp.sounds[0], au.clip);
		Click(play);
		Assert.True(au.isPlaying && mp.soundEffect.activeSelf);
		Assert.Same(play.OnSwithSprite, play.GetComponent<SpriteRenderer>().sprite);
		Click(play);
		Assert.False(au.isPlaying || mp.soundEffect.activeSelf);
		Assert.NotSame(play.OnSwithSprite, play.GetComponent<SpriteRenderer>().sprite);
		// Going back from clip 0 wraps to the last clip (2) and starts playback.
		Click(pre);
		Assert.Same(mp.sounds[2], au.clip);
		Assert.True(au.isPlaying);
		// Going forward from clip 2 wraps to clip 0.
		Click(next);
		Assert.Same(mp.sounds[0], au.clip);
		Destroy(p);
		Engine.Step();
		Assert.True(music.isPlaying);
	}

	static ButtonMusic Button(MusicPlayer player, ButtonMusic.TYPE type){
		GameObject g = Obj(type.ToString());
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		ButtonMusic b = g.AddComponent<ButtonMusic>();
		b.myType = type;
		b.player = player;
		return b;
	}

	/// <summary>
	/// A click is OnMouseDown followed by OnMouseUp, matching how the buttons are driven.
	/// </summary>
	static void Click(ButtonMusic b){
		Tap(b.gameObject);
		b.gameObject.SendMessage("OnMouseUp");
	}

	[Fact]
	public void DressUp_OptionsGetDistinctSpritesAndOnlyTheWinnerEndsThePick(){
		Animator baby = Obj("baby").AddComponent<Animator>();
		SpriteRenderer wear = Obj("wear").AddComponent<SpriteRenderer>();
		GameObject options = Obj("options"), fx = Prefab("fx");
		DressUpSelect[] picks = new DressUpSelect[3];
		for(int i = 0; i < 3; i++){
			GameObject o = Obj("option", 0, 0, options);
			o.AddComponent<SpriteRenderer>();
			picks[i] = o.AddComponent<DressUpSelect>();
			picks[i].sr2Change = wear;
			picks[i].baby = baby;
			picks[i].Effect = fx;
		}
		DressUpManager m = Obj("manager").AddComponent<DressUpManager>();
		m.dressups = picks;
		m.sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		Engine.Step();
		// Three options with three sprites must end up with three distinct sprites.
		Assert.Equal(3, picks.Select(d => d.GetComponent<SpriteRenderer>().sprite).Distinct().Count());
		// Exactly one option is marked win.
		DressUpSelect winner = Assert.Single(picks, d => d.win), wrong = picks.First(d => !d.win);
		Sprite wrongSprite = wrong.GetComponent<SpriteRenderer>().sprite;
		// A wrong pick sets stage 1, dresses the wear renderer in its sprite and destroys only
		// that option, with no effect.
		Tap(wrong.gameObject);
		Engine.Step();
		Assert.Equal(1, baby.GetInteger("stage"));
		Assert.Same(wrongSprite, wear.sprite);
		Assert.True(wrong == null && options != null);
		Assert.Empty(Tagged("fx"));
		// The winner resets stage to 0, spawns one effect and destroys the whole options parent.
		Tap(winner.gameObject);
		Engine.Step();
		Assert.Equal(0, baby.GetInteger("stage"));
		Assert.Single(Tagged("fx"));
		Assert.True(options == null);
	}

	[Fact]
	public void CheckWin_ShowsOnceWhenEverySlotAndAoAndQuanAreDressed(){
		CheckWin c = Wardrobe();
		Engine.Step();
		Assert.False(c.winCheker.activeSelf);
		// Every MySr slot plus ao is dressed, but quan is still missing, so no win yet.
		c.MySr[0].sprite = c.MySr[1].sprite = c.ao.sprite = new Sprite();
		Engine.Step();
		Assert.False(c.winCheker.activeSelf);
		c.quan.sprite = new Sprite();
		Engine.Step();
		Assert.True(c.winCheker.activeSelf);
		// Once turned off, the win object is not shown again, so the check fires only once.
		c.winCheker.SetActive(false);
		Engine.Step();
		Assert.False(c.winCheker.activeSelf);
	}

	[Fact]
	public void CheckWin_BigClotherStandsForAoAndQuanButEverySlotIsStillNeeded(){
		CheckWin c = Wardrobe();
		// bigClother covers ao and quan, yet the win waits for the second MySr slot.
		c.MySr[0].sprite = c.bigClother.sprite = new Sprite();
		Frames(2);
		Assert.False(c.winCheker.activeSelf);
		c.MySr[1].sprite = new Sprite();
		Engine.Step();
		Assert.True(c.winCheker.activeSelf);
	}

	static CheckWin Wardrobe(){
		CheckWin c = Obj("check").AddComponent<CheckWin>();
		c.MySr = new[] { Obj("hat").AddComponent<SpriteRenderer>(), Obj("shoes").AddComponent<SpriteRenderer>() };
		c.ao = Obj("ao").AddComponent<SpriteRenderer>();
		c.quan = Obj("quan").AddComponent<SpriteRenderer>();
		c.bigClother = Obj("dress").AddComponent<SpriteRenderer>();
		c.winCheker = Obj("win");
		return c;
	}

	[Fact]
	public void Clock_PulsesFrozenUntilTappedAndNextStepSetsStage3AndGoesLater(){
		Animator baby = Obj("baby").AddComponent<Animator>();
		GameObject g = Obj("clock");
		Animator ani = g.AddComponent<Animator>();
		Clock c = g.AddComponent<Clock>();
		c.baby = baby;
		Engine.Step();
		// At start the clock's Animator is disabled and frozen at speed 0.
		Assert.False(ani.enabled);
		Assert.Equal(0, ani.speed);
		// 15 frames in, the clock's scale above 1 shows it pulsing while it waits.
		Run(0.3f);
		Assert.True(g.transform.localScale.x > 1);
		Tap(g);
		Assert.True(ani.enabled);
		Assert.Equal(1, ani.speed);
		g.SendMessage("nextStep");
		Assert.Equal(3, baby.GetInteger("stage"));
		// After nextStep the clock still exists at 2.9 s (145 frames) and is gone by 3.1 s.
		Run(2.9f);
		Assert.True(g != null);
		Run(0.2f);
		Assert.True(g == null);
	}

	[Fact]
	public void QuanAction_ThreeTapsChangeLayersThenRideOutWhileTheNextItemComesIn(){
		GameObject g = Obj("quan");
		SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
		Collider2D col = g.AddComponent<Collider2D>();
		QuanAction q = g.AddComponent<QuanAction>();
		q.mys = new AudioClip();
		q.nextSprite = new Sprite();
		q.myHint = Obj("hint");
		q.recycleObject = Obj("recycle", 2, 0);
		q.nextItem = Obj("next item", 8, 0);
		Engine.Step();
		// The first tap swaps the sprite, moves it to "background" order 5, plays the sound and
		// turns the collider and hint off.
		Tap(g);
		Assert.Same(q.nextSprite, sr.sprite);
		Assert.Equal("background", sr.sortingLayerName);
		Assert.Equal(5, sr.sortingOrder);
		Assert.Same(q.mys, AudioSource.playedAtPoint);
		Assert.False(col.enabled || q.myHint.activeSelf);
		// About a second later the collider and hint come back for the next tap.
		Run(1.05f);
		Assert.True(col.enabled && q.myHint.activeSelf);
		Tap(g);
		Assert.Equal("frontground", sr.sortingLayerName);
		Assert.False(col.enabled);
		Run(1.05f);
		// The third tap parents the item to recycleObject.
		Tap(g);
		Assert.Same(q.recycleObject.transform, g.transform.parent);
		// After 2.1 s recycleObject has moved from (2,0) to (5,0) carrying the item, and nextItem
		// has come from (8,0) to (-1.74,-2.134).
		Run(2.1f);
		Near(V(5, 0), q.recycleObject.transform.position);
		Near(V(5, 0), g.transform.position, 0.1f);
		Near(V(-1.74f, -2.134f), q.nextItem.transform.position);
		Assert.False(col.enabled);
	}

	[Fact]
	public void SuperDrag_FollowsThePointerWithTheGrabOffsetAndGlidesBackWhenReleasedOrAtOnceOnSelfD(){
		// The item is placed at world (0,0) before being parented to the shelf at (4,0), so its
		// glide-back target is (0,0).
		GameObject g = Obj("item", 0, 0, Obj("shelf", 4, 0));
		Collider2D col = g.AddComponent<Collider2D>();
		SuperDrag d = g.AddComponent<SuperDrag>();
		Engine.Step();
		Input.mousePosition = V(1, 1);
		Tap(g);
		Input.mousePosition = V(3, 1);
		g.SendMessage("OnMouseDrag");
		// Grabbed at (1,1) and dragged to (3,1), the item moves by (2,0), keeping the offset
		// between pointer and item.
		Near(V(2, 0), g.transform.position);
		g.SendMessage("OnMouseUp");
		Assert.False(col.enabled);
		// Five frames after release the item is partway back, between 0.5 and 1.5.
		Run(0.1f);
		Assert.InRange(g.transform.position.x, 0.5f, 1.5f);
		Run(0.2f);
		// After 15 frames in all it is home and the collider is enabled again.
		Near(V(0, 0), g.transform.position);
		Assert.True(col.enabled);
		Drag(g, V(2, 0));
		// SelfD returns the item to its start at once, without gliding.
		d.SelfD();
		Near(V(0, 0), g.transform.position);
	}

	[Fact]
	public void SuperDrag_OpensTheColliderJustAfterTheDropSwapsTheSpriteAndStaysOnAGoal(){
		GameObject g = Obj("item");
		SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
		Sprite normal = sr.sprite = new Sprite();
		Collider2D col = g.AddComponent<Collider2D>();
		SuperDrag d = g.AddComponent<SuperDrag>();
		d.colJustInDrop = d.changeSpriteOnDrag = true;
		d.newSprite = new Sprite();
		Engine.Step();
		Drag(g, V(2, 0));
		// With colJustInDrop the collider is off during the drag and only turns on at release.
		Assert.False(col.enabled);
		Assert.Same(d.newSprite, sr.sprite);
		g.SendMessage("OnMouseUp");
		Assert.True(col.enabled);
		// The collider is still on after 3 frames and off after 6, so it stays open only briefly
		// after the drop.
		Run(0.06f);
		Assert.True(col.enabled);
		Run(0.06f);
		Assert.False(col.enabled);
		Run(0.3f);
		Near(V(0, 0), g.transform.position);
		// Gliding home restores the sprite the item had before the drag.
		Assert.Same(normal, sr.sprite);
		Drag(g, V(2, 0));
		// With onGoal set, the release leaves the item where it was dropped.
		d.onGoal = true;
		g.SendMessage("OnMouseUp");
		Run(1);
		Near(V(2, 0), g.transform.position);
	}

	static void Drag(GameObject g, Vector3 to){
		// Starting the pointer at the item's own position gives a zero grab offset, so the item
		// lands exactly on the target.
		Input.mousePosition = g.transform.position;
		Tap(g);
		Input.mousePosition = to;
		g.SendMessage("OnMouseDrag");
	}

	[Fact]
	public void MoveEffect_PlacesAtTheStartOffsetTweensToTheEndAndHandsSuperDragItsStart(){
		GameObject g = Obj("item", 1, 0);
		SuperDrag drag = g.AddComponent<SuperDrag>();
		MoveEffect m = g.AddComponent<MoveEffect>();
		// Both offsets are relative to the starting (1,0): the start becomes (1,2) and the end
		// (4,0).
		m.StartMode = m.EndMode = MoveEffect.STARTPOSTIONMODE.USEOFFSETPOS;
		m.startOffsetPos = V(0, 2);
		m.endOffsetPos = V(3, 0);
		m.time = 1;
		m.destroyMeOnDone = true;
		Engine.Step();
		Near(V(1, 2), g.transform.position);
		Run(1.1f);
		Near(V(4, 0), g.transform.position);
		// The finished move hands SuperDrag the end point as its new start, so later glide-backs
		// return there.
		Near(V(4, 0), drag.getStartPos());
		Assert.True(g == null);
	}

	[Fact]
	public void MoveEffect_UsesThePointsGivenAndWaitsForATapWhenSetTo(){
		GameObject g = Obj("item");
		MoveEffect m = g.AddComponent<MoveEffect>();
		m.startPoint = Obj("start", 2, 2).transform;
		m.endPoint = Obj("end", 5, 0).transform;
		m.useOnStart = false;
		m.useOnClick = true;
		m.time = 0.5f;
		// With useOnStart off and useOnClick on, the item is placed at the start point and waits
		// there.
		Run(1);
		Near(V(2, 2), g.transform.position);
		Tap(g);
		Run(0.6f);
		Near(V(5, 0), g.transform.position);
		// destroyMeOnDone is left at its default here, and the item survives the move.
		Assert.True(g != null);
	}

	[Fact]
	public void ToyTouch_PlaysAtItsTargetBlocksButtonsAndHoldsTheEyesForFiveSeconds(){
		Animator baby = Obj("baby").AddComponent<Animator>();
		GameObject toy = Obj("toy", 3, 0);
		toy.transform.localScale = V(2, 2);
		AudioSource au = toy.AddComponent<AudioSource>();
		Animator toyAni = Obj("animation", 3, 0, toy).AddComponent<Animator>();
		ToyTouch t = toy.AddComponent<ToyTouch>();
		t.onTargetPos = Obj("target", 0, 0).transform;
		t.baby = baby;
		GameObject button = Obj("button");
		button.tag = "GameButton";
		Collider2D bc = button.AddComponent<Collider2D>();
		GameObject eye = Obj("eye", 0, 5);
		eye.AddComponent<EyeController>();
		// The pointer at (0,10), above the eye at (0,5), lets the test tell whether the eye
		// follows the pointer or the toy.
		Input.mousePosition = V(0, 10);
		Engine.Step();
		Tap(toy);
		// The tap moves the toy onto its target and resets its scale from 2 to one.
		Near(V(0, 0), toy.transform.position);
		Assert.Equal(Vector3.one, toy.transform.localScale);
		Assert.True(toyAni.enabled && au.isPlaying);
		Assert.Equal(1, toyAni.speed);
		Assert.Equal(2, baby.GetInteger("stage"));
		// Objects tagged GameButton lose their colliders while the toy plays.
		Assert.False(bc.enabled);
		Run(1);
		// One second in, the eye sits 0.1 below its start, toward the toy at (0,0) rather than the
		// pointer.
		Near(V(0, 4.9f), eye.transform.position, 0.01f);
		Run(4.1f);
		// After 5.1 s the button collider is back, the sound has stopped and the toy is destroyed.
		Assert.True(bc.enabled);
		Assert.False(au.isPlaying);
		Assert.True(toy == null);
		Run(1);
		// With the toy gone, the eye sits 0.1 above its start, toward the pointer.
		Near(V(0, 5.1f), eye.transform.position, 0.01f);
	}
}
