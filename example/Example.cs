// The host's part, in place of Unity's scenes and the headset: lays out the Menu and Game scenes,
// runs the frames and turns the gaze. It is the program's start.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example {
	public static GvrTimmer play, quit;
	public static playerController player;
	public static GameController game;
	public static hand[] hands;
	public static Broom broom;
	public static Renderer ghostrenderer;

	public static void Scenes () {
		Host.scenes ["Menu"] = Menu;
		Host.scenes ["Game"] = Game;
	}

	public static void Menu () {
		var manager = new GameObject ().AddComponent<Levelmanager> ();
		// The play and quit buttons call the level manager's OnwhacaMole and endgame.
		play = Gaze (manager.OnwhacaMole);
		quit = Gaze (manager.endgame);
	}

	/// <summary>
	/// Builds a GvrTimmer on a new object, with an Image on that object as jack and child objects
	/// for Playimage, Bg and laugh. laugh starts hidden, and click is the only listener on
	/// GVRclick.
	/// </summary>
	static GvrTimmer Gaze (Action click) {
		var o = new GameObject ();
		var b = o.AddComponent<GvrTimmer> ();
		b.jack = o.AddComponent<Image> ();
		b.Playimage = new GameObject (o.transform).AddComponent<Image> ();
		b.Bg = new GameObject (o.transform);
		b.laugh = new GameObject (o.transform);
		b.laugh.SetActive (false);
		b.GVRclick = new UnityEvent ();
		b.GVRclick.AddListener (click);
		return b;
	}

	public static void Game () {
		// The second argument is a tag, so the camera's parent is the object tagged "Player". The
		// camera sits 1.5 above it.
		var camera = new GameObject (new GameObject (null, "Player").transform);
		camera.transform.localPosition = new Vector3 (0, 1.5f, 0);
		player = camera.AddComponent<playerController> ();
		game = new GameObject ().AddComponent<GameController> ();
		player.other = game.gameObject;
		player.broom = broom = new GameObject ().AddComponent<Broom> ();
		hands = new hand[3];
		for (int i = 0; i < hands.Length; i++) {
			var hole = new GameObject ();
			// With i = 0, 1, 2, the holes stand at x = -2, 0 and 2, 3 units ahead.
			hole.transform.localPosition = new Vector3 (2 * i - 2, 0, 3);
			hole.AddComponent<BoxCollider> ();
			hands [i] = hole.AddComponent<hand> ();
			hands [i].hiddenheight = 0.1f;
			hands [i].visibileheight = 0.3f;
			new GameObject (hole.transform, "open");
			new GameObject (hole.transform, "Close");
		}
		game.hands = hands;
		var ghost = new GameObject ();
		ghostrenderer = ghost.AddComponent<Renderer> ();
		ghost.AddComponent<ghost> ();
	}

	public static void Look (hand h) {
		player.transform.forward = h.transform.position - player.transform.position;
	}

	public static void Main (string[] args) {
		Scenes ();
		SceneManager.LoadScene ("Menu");
		(args.Length > 0 && args [0] == "quit" ? quit : play).GVROnButton ();
		// Each pass is one 0.02 s frame. The loop ends when the host quits or the round's timer
		// reaches zero. At frame 60 the head looks at hands[60 / 25 % 3], which is hands[2].
		for (int frame = 0; !Host.quit && (game == null || game.gametimer > 0); frame++) {
			if (game != null)
				Look (hands [frame / 25 % hands.Length]);	// the head turns to the next hole every 0.5 s
			Host.Step (0.02f);
		}
		Console.WriteLine (game == null ? "Quit at the menu" : "Score " + player.score + ", time left " + game.gametimer);
	}
}
