using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: xunit runs one class's tests one at a time.
public class Tests {
	public Tests () {
		Example.Scenes ();
		Host.quit = false;
	}

	static void Run (float seconds) {
		// The bound rounds to the nearest whole count of 0.02 s steps: Run(1) steps while i <
		// 49.5, so 50 times, and Run(0.1f) steps 5 times.
		for (int i = 0; i < seconds * 50 - 0.5f; i++)
			Host.Step (0.02f);
	}

	// Loads the Game scene with its hands at rest and no hand rising by itself.
	static void Game () {
		SceneManager.LoadScene ("Game");
		// With the controller off, its Update never runs, so gametimer stays at 60 and no hand
		// rises by chance.
		Example.game.enabled = false;
		Run (1);
	}

	// Rises a hand that shows its child `shown`, out of the gaze.
	static hand Up (int index, int shown) {
		var h = Example.hands [index];
		h.Rise ();
		// Child 0 is the "open" object and child 1 the "Close" object, in the order Example.Game
		// creates them.
		h.transform.GetChild (shown).gameObject.SetActive (true);
		h.transform.GetChild (1 - shown).gameObject.SetActive (false);
		Run (0.1f);
		return h;
	}

	/// <summary>
	/// An enabled collider is the sign that a hand is up and can be hit.
	/// </summary>
	static bool Risen (hand h) => h.GetComponent<BoxCollider> ().enabled;

	[Fact]
	public void MenuGaze () {
		SceneManager.LoadScene ("Menu");
		var b = Example.play;
		b.GVROnButton ();
		Run (2);
		// The gaze timing the test holds to: half filled after 2 s, with Bg hidden and laugh shown
		// by 4.1 s, and the Player object only after a further 4 s.
		Assert.Equal (0.5f, b.jack.fillAmount, 2);
		Assert.False (b.Playimage.enabled);
		b.GVROffsButton ();
		Assert.Equal (0, b.jack.fillAmount);
		Assert.True (b.Playimage.enabled);
		b.GVROnButton ();
		Run (4.1f);
		Assert.False (b.Bg.activeSelf);
		Assert.True (b.laugh.activeSelf);
		Assert.Null (GameObject.FindGameObjectWithTag ("Player"));
		Run (4);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("Player"));
		SceneManager.LoadScene ("Menu");
		int clicks = 0;
		Example.quit.GVRclick.AddListener (() => clicks++);
		Example.quit.GVROnButton ();
		Run (8.2f);
		Assert.True (Host.quit);
		Assert.Equal (1, clicks);
	}

	[Fact]
	public void HandsRiseAndFall () {
		Game ();
		var h = Up (0, 0);
		Run (0.3f);
		Assert.True (Risen (h));
		Assert.True (h.transform.localPosition.y > 0.2f);
		Run (0.2f);
		Assert.False (Risen (h));
		Run (1);
		Assert.True (h.transform.localPosition.y < 0.13f);
		Assert.Single (new[] { 0, 1 }, i => h.transform.GetChild (i).gameObject.activeSelf);
		Example.player.score = 7;
		Run (0.1f);
		Up (0, 0);
		Run (0.7f);
		Assert.True (Risen (h));
		Run (0.3f);
		Assert.False (Risen (h));
	}

	[Fact]
	public void GazeHitsHands () {
		Game ();
		var h = Up (0, 0);
		Example.Look (h);
		Run (0.1f);
		Assert.Equal (1, Example.player.score);
		Assert.False (Risen (h));
		Assert.Equal (h.transform.position.x, Example.broom.transform.position.x);
		Example.Look (Up (1, 1));
		Run (0.1f);
		// Gazing at a hand that shows its "Close" child costs 10 to 19 s of round time and gives
		// no point.
		Assert.InRange (60 - Example.game.gametimer, 10, 19);
		Assert.Equal (1, Example.player.score);
	}

	[Fact]
	public void MissCostsNothing () {
		Game ();
		Example.Look (Example.hands [1]);
		Run (1);
		Assert.Equal (0, Example.player.score);
		Assert.Equal (60, Example.game.gametimer);
	}

	[Fact]
	public void RoundRunsOut () {
		SceneManager.LoadScene ("Game");
		var g = Example.game;
		g.gametimer = 2.5f;
		int risen = 0;
		// Run follows each count, so the 120 counts span 2.4 s of a 2.5 s round.
		for (int i = 0; i < 120; i++, Run (0.02f))
			risen += Example.hands.Count (Risen);
		Assert.True (risen > 0);
		Assert.InRange (g.gametimer, 0, 0.2f);
		Run (0.7f);
		for (int i = 0; i < 100; i++, Run (0.02f))
			Assert.DoesNotContain (Example.hands, Risen);
	}

	[Fact]
	public void GhostGlowsRed () {
		SceneManager.LoadScene ("Game");
		var shared = Example.ghostrenderer.sharedMaterial;
		Run (0.1f);
		Assert.Equal (Color.red, Example.ghostrenderer.material.colors ["_EmissionColor"]);
		// The red is written through the renderer's own copy, so the shared material is left
		// unchanged.
		Assert.Empty (shared.colors);
	}
}
