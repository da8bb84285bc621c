/*
 * Drives the game through Program.Boot and Program.Step, the same calls the console loop makes,
 * and reads what the engine prints (screen lines, sounds, ads) from a captured console. The
 * constructor runs before each test and reboots at the menu; Engine.Start inside Boot clears
 * objects, PlayerPrefs and input, so no test sees another's state. The helpers read live objects
 * straight from Engine.objects. Held references to destroyed objects compare equal to null through
 * Object's operator, which several asserts rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job (../shared/JOBS.md), each through the program's own start and input lines.</summary>
public class JobTests {
	/// <summary>
	/// Holds everything printed since construction; Play and Shown slice or scan it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests() {
		// Redirected before Boot so that the menu's first screen line, printed by Boot's first
		// frame, is captured too.
		Console.SetOut(output);
		Program.Boot();
	}

	/// <summary>Runs the lines as the start does and returns what they printed.</summary>
	string Play(params string[] lines) {
		// Length before the lines run, so the returned text is only theirs: a bip printed earlier
		// is not counted again.
		int start = output.GetStringBuilder().Length;
		// Each line runs at least one frame, so "L" is a press plus one frame, and "60" is sixty
		// idle frames.
		foreach (string line in lines) Program.Step(line);
		return output.ToString().Substring(start);
	}
	/// <summary>
	/// Frame prints a screen line only when it changes, so the last one is the current screen;
	/// Substring(8) drops "screen: " and TrimEnd drops a trailing carriage return.
	/// </summary>
	string Shown() { return output.ToString().Split('\n').Last(line => line.StartsWith("screen: ")).Substring(8).TrimEnd(); }
	/// <summary>
	/// Split yields one more piece than there are matches: "x sound: bip y" gives two pieces, so 1.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }
	static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }
	/// <summary>
	/// The first object with the name, or null when none is live.
	/// </summary>
	static GameObject Named(string name) { return Engine.objects.Find(o => o.name == name); }
	static List<GameObject> Blocks() { return Engine.objects.FindAll(o => o.name == "block"); }
	static float Distance(GameObject a, GameObject b) { return Vector3.Distance(a.transform.position, b.transform.position); }

	[Fact]
	public void MenuSpinsShowsTheLogoAndAClickLoadsTheSceneWithoutIt() {
		GameObject menu = Named("menu");
		Play("1");
		Assert.Equal("logo", Shown());
		Assert.NotEqual(0, menu.transform.eulerAngles.y);
		// The click only sets the pending scene, which Apply builds at the end of that frame; the
		// extra "1" lets the new scene draw its first screen.
		Play("click 100", "1");
		Assert.True(Tagged("cube_l") != null && Tagged("cube_r") != null);
		// Apply removes every object not marked kept, so this holds only if the menu was kept.
		Assert.True(Named("menu") == menu);
		Assert.Equal("icon | 0 (Highscore: 0)", Shown());
	}

	[Fact]
	public void ButtonsTurnEachCubeAndEachTurnScoresWhileBothCubesExist() {
		Play("click 100", "L", "R", "4");
		scr_move left = Tagged("cube_l").GetComponent<scr_move>(), right = Tagged("cube_r").GetComponent<scr_move>();
		Assert.True(left.transform.position.z < 0 && left.transform.position.x < 0);
		Assert.True(right.transform.position.x > 1 && right.transform.position.z > 0);
		Assert.Equal(2, Tagged("main").GetComponent<scr_score>().score);
		Assert.Equal("icon | 2 (Highscore: 2)", Shown());
		// The right cube turns back to +x, into the right creator's field, and is destroyed.
		Play("R", "60");
		Assert.Equal((1, 0, 2), (left.face, right.face, right.score));
		// The component's gameObject is destroyed, and the overloaded == makes it equal null.
		Assert.True(right.gameObject == null);
		Play("L");
		Assert.Equal((0, 1), (left.face, left.score));
	}

	[Fact]
	public void TouchTurnsTheCubeOfItsHalfOnceTheCooldownIsOver() {
		Play("click 100", "touch 100");
		scr_move left = Tagged("cube_l").GetComponent<scr_move>(), right = Tagged("cube_r").GetComponent<scr_move>();
		Assert.Equal(0, left.face);
		// 400 is exactly half of Screen.width 800; the test expects neither cube to turn there,
		// even after 80 idle frames.
		Play("80", "touch 400");
		Assert.Equal((0, 0), (left.face, right.face));
		Play("touch 100");
		Assert.Equal((1, 0), (left.face, right.face));
		Play("touch 700");
		Assert.Equal((1, 1), (left.face, right.face));
	}

	[Fact]
	public void BipPlaysForTheLeftKeyOrALeftClickWhileTheLeftCubeExists() {
		Play("click 100");
		Assert.Equal(1, Count(Play("L"), "sound: bip"));
		Assert.Equal(1, Count(Play("click 100"), "sound: bip"));
		Assert.Equal(0, Count(Play("click 400"), "sound: bip"));
		// Turned back to -z beside its lane, the left cube runs into the left creator's field.
		Play("L", "60");
		Assert.True(Tagged("cube_l") == null);
		Assert.Equal(0, Count(Play("click 100"), "sound: bip"));
	}

	[Fact]
	public void CreatorsLayRowsAheadWithTheirLaneOpenAndTurnOnlyAfterTheCooldown() {
		Play("click 100", "1");
		GameObject creatorL = Named("DestroyCube_l"), creatorR = Named("DestroyCube_r");
		List<GameObject> blocks = Blocks();
		Assert.Equal(64, blocks.Count(b => b.transform.position.z == creatorL.transform.position.z - 1 && b.transform.position.x != 0));
		Assert.Equal(63, blocks.Count(b => b.transform.position.x == creatorR.transform.position.x + 1 && b.transform.position.z != 0));
		// The one cell both first rows cover holds one block: no block has its centre in another.
		Assert.DoesNotContain(blocks, a => blocks.Any(b => a != b && Math.Abs(a.transform.position.x - b.transform.position.x) < 0.5f && Math.Abs(a.transform.position.z - b.transform.position.z) < 0.5f));
		Play("190");
		Assert.Equal((0f, 0f), (creatorL.transform.position.x, creatorR.transform.position.z));
		// Bounded at 1500 frames so that a creator that never turns ends in a failed assert, not
		// an endless loop.
		for (int frame = 0; frame < 1500 && creatorL.transform.position.x > -2; frame++) Play("1");
		Assert.True(creatorL.transform.position.x <= -2);
		// Running along -x, it clears the blocks of its own rows that it runs into.
		Assert.DoesNotContain(Blocks(), b => Math.Abs(b.transform.position.x - creatorL.transform.position.x) < 0.99f && Math.Abs(b.transform.position.z - creatorL.transform.position.z) < 0.99f);
	}

	[Fact]
	public void FarBlocksGoAndACubeThatHitsABlockIsDestroyedWithTheWholeField() {
		Play("click 100", "2");
		GameObject left = Tagged("cube_l"), right = Tagged("cube_r");
		List<GameObject> field = Blocks();
		Assert.NotEmpty(field);
		// Every block lies within 26 of at least one cube.
		Assert.DoesNotContain(field, b => Distance(b, left) > 26 && Distance(b, right) > 26);
		Play("60", "L", "10");
		Assert.True(left == null);
		Play("1");
		Assert.All(field, b => Assert.True(b == null));
	}

	[Fact]
	public void GameOverShowsTheEndScreenSavesTheHighScoreAndAClickAfterTheCooldownRestarts() {
		// Seeded at 4, so the first game over shows an ad and resets the cycle to 0; the second
		// game over only advances it to 1.
		PlayerPrefs.SetInt("adCycle", 4);
		string gameOver = Play("click 100", "60", "L", "20");
		Assert.True(Named("endCam").GetComponent<Camera>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("highscore", 0));
		Assert.Equal(1, Count(gameOver, "ad shown"));
		Assert.Equal(0, PlayerPrefs.GetInt("adCycle", -1));
		GameObject right = Tagged("cube_r");
		Play("click 700");
		Assert.True(Tagged("cube_r") == right);
		Play("30", "click 700", "1");
		Assert.True(right == null && Tagged("cube_r") != null);
		Assert.Equal("icon | 0 (Highscore: 1)", Shown());
		Assert.Equal(0, Count(Play("60", "L", "20"), "ad shown"));
		Assert.True(Named("endCam").GetComponent<Camera>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("adCycle", -1));
	}

	[Fact]
	public void ShowAdAdvancesTheCycleAndShowsAnAdWhenItStandsAtFourThenResetsIt() {
		// Built outside any frame, so the component gets no Start or Update; showAd runs only
		// through these direct calls.
		scr_ads ads = new GameObject("ads").AddComponent<scr_ads>();
		// From the default of zero, each call short of 4 advances the cycle.
		for (int call = 0; call < 4; call++) ads.showAd();
		Assert.Equal(4, PlayerPrefs.GetInt("adCycle", -1));
		Assert.Equal(0, Count(output.ToString(), "ad shown"));
		ads.showAd();
		Assert.Equal(0, PlayerPrefs.GetInt("adCycle", -1));
		Assert.Equal(1, Count(output.ToString(), "ad shown"));
	}
}
