using UnityEngine;
using Xunit;

public class BathTests : Host {
	[Fact]
	public void DestroyWhenTouchTag_MovingWaterFadesTheDirtUntilTheEffectReplacesIt(){
		GameObject dirt = Obj("dirt", 1, 1);
		SpriteRenderer sr = dirt.AddComponent<SpriteRenderer>();
		dirt.AddComponent<DestroyWhenTouchTag>().wineffect = Prefab("fx");
		GameObject water = Obj("water");
		water.tag = "WaterKill";
		water.AddComponent<Collider2D>();
		Engine.Step();
		for(int i = 0; i < 5; i++)
			dirt.SendMessage("OnTriggerStay2D", water.collider2D);
		Assert.Equal(1, sr.color.a);
		for(int i = 1; i <= 10; i++)
			Rub(dirt, water, i);
		Assert.InRange(sr.color.a, 0.79f, 0.81f);
		for(int i = 11; i <= 60 && dirt != null; i++)
			Rub(dirt, water, i);
		Assert.True(dirt == null);
		Near(V(1, 1), Assert.Single(Tagged("fx")).transform.position);
	}

	static void Rub(GameObject dirt, GameObject water, int i){
		water.transform.position = V(i * 0.5f, 0);
		dirt.SendMessage("OnTriggerStay2D", water.collider2D);
		Engine.Step();
	}

	[Fact]
	public void NailCutting_ClippedNailsDropAndGoThenTheHandsSwapAndTheMiniGameEnds(){
		GameObject mini = Obj("mini game");
		GameObject hand1 = Obj("hand1", 0, 0, mini), hand2 = Obj("hand2", -5, 0, mini);
		GameObject nail1 = Nail(hand1), nail2 = Nail(hand2);
		Hand1 h = hand1.AddComponent<Hand1>();
		h.Hand2 = hand2;
		h.miniGame = mini;
		h.effect = Prefab("fx");
		GameObject clipper = Obj("clipper");
		catMongTay cut = clipper.AddComponent<catMongTay>();
		cut.au = new AudioClip();
		cut.newS = new Sprite();
		Engine.Step();
		clipper.SendMessage("OnTriggerEnter2D", nail1.collider2D);
		Assert.Same(cut.au, AudioSource.playedAtPoint);
		Assert.Same(cut.newS, nail1.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("Untagged", nail1.tag);
		Run(0.5f);
		Assert.InRange(nail1.transform.position.y, -1.2f, -0.8f);
		Run(0.55f);
		Assert.True(nail1 == null);
		Run(1.6f);
		Near(V(5, 0), hand1.transform.position);
		Near(V(0, 0), hand2.transform.position);
		Assert.Empty(Tagged("fx"));
		clipper.SendMessage("OnTriggerEnter2D", nail2.collider2D);
		Run(1.1f);
		Assert.Single(Tagged("fx"));
		Run(1.8f);
		Assert.True(mini != null);
		Run(0.3f);
		Assert.True(mini == null);
	}

	static GameObject Nail(GameObject hand){
		GameObject n = Obj("nail", hand.transform.position.x, 0, hand);
		n.tag = "mong";
		n.AddComponent<SpriteRenderer>();
		n.AddComponent<Collider2D>();
		return n;
	}

	[Fact]
	public void LauNguoiChecker_TwoSecondsAfterTheLastCheckerGoesTheStepLeavesAndTheNextComes(){
		GameObject step = Obj("step");
		GameObject g = Obj("towel", 0, 0, step);
		Collider2D col = g.AddComponent<Collider2D>();
		LauNguoiChecker l = g.AddComponent<LauNguoiChecker>();
		GameObject c1 = Obj("c1"), c2 = Obj("c2");
		l.checkers = new[] { c1, c2 };
		l.nextObject = Obj("next");
		l.posVision = Obj("in view", 0, 0).transform;
		l.posInvision = Obj("out of view", 10, 0).transform;
		Engine.Step();
		Near(V(10, 0), l.nextObject.transform.position);
		Destroy(c1);
		Run(3);
		Assert.True(col.enabled);
		Destroy(c2);
		Run(1.9f);
		Assert.True(col.enabled);
		Run(0.2f);
		Assert.False(col.enabled);
		Run(2.1f);
		Near(V(10, 0), step.transform.position);
		Near(V(0, 0), l.nextObject.transform.position);
	}

	[Fact]
	public void Soaping_RubbingTheBodySpawnsBubblesOnItAndRemovesTheSambo(){
		GameObject body = Body();
		GameObject bubble = Prefab("bubble");
		bubble.AddComponent<Collider2D>();
		bubble.AddComponent<XaPhongCheckIn>();
		GameObject sponge = Obj("sponge", 0.5f, 0);
		sponge.AddComponent<Collider2D>();
		AudioSource au = sponge.AddComponent<AudioSource>();
		sponge.AddComponent<Player2>().xaphongPrefab = bubble;
		GameObject sambo = Obj("sambo");
		sambo.tag = "Sambo";
		sambo.AddComponent<Collider2D>();
		Frames(2);
		sponge.SendMessage("OnTriggerStay2D", body.collider2D);
		Frames(2);
		Assert.Equal(1, body.transform.childCount);
		Near(V(0.5f, 0), body.transform.GetChild(0).position);
		Assert.True(au.isPlaying);
		sponge.SendMessage("OnTriggerStay2D", body.collider2D);
		Frames(2);
		Assert.Equal(1, body.transform.childCount);
		sponge.transform.position = V(10, 0);
		sponge.SendMessage("OnTriggerStay2D", body.collider2D);
		Assert.Equal(2, body.transform.childCount);
		Engine.Step();
		Assert.Equal(1, body.transform.childCount);
		sponge.SendMessage("OnTriggerStay2D", sambo.collider2D);
		Engine.Step();
		Assert.True(sambo == null);
	}

	static GameObject Body(){
		GameObject body = Obj("body");
		body.tag = "BabyBody";
		body.AddComponent<Collider2D>().size = new Vector3(4, 4, 1);
		return body;
	}

	static GameObject Bubble(GameObject body){
		GameObject b = Obj("bubble", 0, 0, body);
		b.AddComponent<Collider2D>();
		b.AddComponent<ParticleSystem>();
		b.AddComponent<XaPhongCheckIn>();
		return b;
	}

	[Fact]
	public void Rinsing_HeldWaterWashesTheBubblesOffThenTheShowerLeavesAndTheNextComes(){
		GameObject body = Body();
		GameObject shower = Obj("shower");
		GameObject tap = Obj("tap", 0, 0, shower);
		AudioSource au = tap.AddComponent<AudioSource>();
		VoiTam v = tap.AddComponent<VoiTam>();
		v.WaterEffect = Obj("water effect");
		v.WaterCol = Obj("water");
		v.WaterCol.tag = "Water";
		Collider2D water = v.WaterCol.AddComponent<Collider2D>();
		v.waterTrans = new[] { body.transform };
		v.invisionPos = Obj("out of view", 10, 0).transform;
		v.visionPos = Obj("in view", 0, 3).transform;
		v.waterDrops = new[] { Obj("drops") };
		v.nextObject = Obj("next");
		Engine.Step();
		Assert.False(shower.activeSelf || v.WaterEffect.activeSelf || v.waterDrops[0].activeSelf);
		GameObject b1 = Bubble(body), b2 = Bubble(body);
		Engine.Step();
		shower.SetActive(true);
		Tap(tap);
		Assert.True(v.WaterEffect.activeSelf && v.WaterCol.activeSelf && au.isPlaying);
		tap.SendMessage("OnMouseUp");
		Assert.False(v.WaterEffect.activeSelf || v.WaterCol.activeSelf || au.isPlaying);
		b1.SendMessage("OnTriggerStay2D", water);
		b1.SendMessage("OnTriggerStay2D", water);
		b2.SendMessage("Kill");
		Run(2.55f);
		Assert.InRange(b1.GetComponent<ParticleSystem>().startColor.a, 0.45f, 0.55f);
		Assert.False(v.waterDrops[0].activeSelf);
		Run(3.6f);
		Assert.True(b1 == null && b2 == null);
		Assert.True(v.waterDrops[0].activeSelf);
		Run(2.1f);
		Near(V(10, 0), shower.transform.position);
		Near(V(0, 3), v.nextObject.transform.position);
	}

	[Fact]
	public void SamboChecker_SevenSecondsAfterEveryRendererIsOffTheNextObjectSlidesIn(){
		SamboChecker s = Obj("checker").AddComponent<SamboChecker>();
		s.srs = new[] { Obj("a").AddComponent<SpriteRenderer>(), Obj("b").AddComponent<SpriteRenderer>() };
		s.nextObject = Obj("next");
		s.posVision = Obj("in view", 0, 0).transform;
		s.posInvision = Obj("out of view", 10, 0).transform;
		Engine.Step();
		Near(V(10, 0), s.nextObject.transform.position);
		s.srs[0].enabled = false;
		Run(8);
		Near(V(10, 0), s.nextObject.transform.position);
		s.srs[1].enabled = false;
		Run(6.9f);
		Near(V(10, 0), s.nextObject.transform.position);
		Run(2.3f);
		Near(V(0, 0), s.nextObject.transform.position);
	}

	[Fact]
	public void VoiNuoc_ATapTiltsItThenSetsTheStageAndUnlocksTheNextStepOnce(){
		GameObject g = Obj("tap");
		VoiNuoc v = g.AddComponent<VoiNuoc>();
		v.sound = new AudioClip();
		v.thing2active = Obj("water");
		v.endThingActive = Obj("wet");
		v.thing2active.SetActive(false);
		v.endThingActive.SetActive(false);
		v.thing2Ani = Obj("baby").AddComponent<Animator>();
		v.nextAniStage = 4;
		v.myHint = Obj("hint");
		v.nextHint = Obj("next hint");
		v.nextObject = Obj("next");
		Collider2D next = v.nextObject.AddComponent<Collider2D>();
		v.changePosThing = Obj("towel");
		v.posVision = Obj("in view", 0, 0).transform;
		v.posInvision = Obj("out of view", 10, 0).transform;
		Engine.Step();
		Assert.False(v.nextHint.activeSelf || next.enabled);
		Near(V(10, 0), v.changePosThing.transform.position);
		Tap(g);
		Assert.False(v.myHint.activeSelf);
		Assert.Same(v.sound, AudioSource.playedAtPoint);
		Assert.True(v.thing2active.activeSelf);
		Run(1);
		Assert.InRange(g.transform.eulerAngles.z, -50f, -40f);
		Run(1.05f);
		Assert.Equal(-90, g.transform.eulerAngles.z);
		Assert.Equal(4, v.thing2Ani.GetInteger("stage"));
		Assert.True(v.endThingActive.activeSelf && v.thing2active.activeSelf);
		Assert.False(v.nextHint.activeSelf || next.enabled);
		Run(1.1f);
		Assert.True(v.nextHint.activeSelf && next.enabled);
		Assert.False(v.thing2active.activeSelf);
		Run(2.1f);
		Near(V(0, 0), v.changePosThing.transform.position);
		AudioSource.playedAtPoint = null;
		Tap(g);
		Assert.Null(AudioSource.playedAtPoint);
	}

	[Fact]
	public void WaterDrop_MakesADropAsItsChildOnScheduleButNoneWhileHidden(){
		GameObject g = Obj("shower head", 2, 2);
		SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
		WaterDrop w = g.AddComponent<WaterDrop>();
		w._thing = Prefab("drop");
		w.SoundWater = new AudioClip();
		w.timeToMakeThing = 1;
		w.MaybeHave = 1;
		Run(0.14f);
		Assert.Equal(1, g.transform.childCount);
		Assert.True(Vector3.Distance(V(2, 2), g.transform.GetChild(0).position) < 0.3f);
		Assert.Same(w.SoundWater, AudioSource.playedAtPoint);
		Run(1);
		Assert.Equal(2, g.transform.childCount);
		sr.enabled = false;
		Run(2);
		sr.enabled = true;
		g.SetActive(false);
		Run(2);
		Assert.Equal(2, g.transform.childCount);
		g.SetActive(true);
		Run(1);
		Assert.Equal(3, g.transform.childCount);
	}
}
