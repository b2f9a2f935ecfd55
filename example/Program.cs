// Plays the engine's part for one small scene, the music player: it builds the objects, steps
// frames, clicks the PLAY, NEXT and PRE buttons and prints which clip plays.
using System;
using UnityEngine;

static class Program {
	static MusicPlayer player;

	static void Main(){
		GameObject music = new GameObject("GameMusic");
		music.AddComponent<GameManager>();
		music.AddComponent<AudioSource>().Play();

		GameObject playerObject = new GameObject("MusicPlayer");
		player = playerObject.AddComponent<MusicPlayer>();
		playerObject.AddComponent<AudioSource>();
		player.sounds = new AudioClip[] { new AudioClip { name = "lullaby" }, new AudioClip { name = "rain" }, new AudioClip { name = "birds" } };
		player.soundEffect = new GameObject("Notes");

		GameObject play = Button(ButtonMusic.TYPE.PLAY);
		play.GetComponent<ButtonMusic>().canSwith = true;
		play.GetComponent<ButtonMusic>().OnSwithSprite = new Sprite { name = "pause" };
		GameObject next = Button(ButtonMusic.TYPE.NEXT);
		GameObject pre = Button(ButtonMusic.TYPE.PRE);

		Engine.Step();
		Console.WriteLine("music player open; game music playing: " + music.audio.isPlaying);
		Click(play);
		Click(next);
		Click(next);
		Click(next);
		Click(pre);
		Click(play);
		UnityEngine.Object.Destroy(playerObject);
		Engine.Step();
		Console.WriteLine("player closed; game music playing: " + music.audio.isPlaying);
	}

	static GameObject Button(ButtonMusic.TYPE type){
		GameObject g = new GameObject(type.ToString());
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = type.ToString() };
		ButtonMusic b = g.AddComponent<ButtonMusic>();
		b.myType = type;
		b.player = player;
		return g;
	}

	static void Click(GameObject button){
		button.SendMessage("OnMouseDown");
		Engine.Step();
		button.SendMessage("OnMouseUp");
		Engine.Step();
		AudioSource a = player.audio;
		Console.WriteLine(button.name + ": " + a.clip + (a.isPlaying ? " playing" : " paused") + ", button shows " + button.GetComponent<SpriteRenderer>().sprite);
	}
}
