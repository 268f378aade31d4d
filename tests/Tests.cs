/*
 * Drives the host one frame per text line and checks the objects, GUI boxes and console output
 * that each game behaviour should leave. Play points the console at one shared writer and empties
 * it first, so each call returns only what its own lines printed. Every fact calls Begin, whose
 * reload rebuilds the objects. xUnit runs the facts of one class one at a time, which this shared
 * static state needs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the engine's state is static.
public class Tests {
	/// <summary>
	/// Shared by all facts; reading it directly gives everything printed since the last Play began.
	/// </summary>
	static StringWriter heard = new();

	// Returns what the frames logged or played.
	static string Play(params string[] lines) {
		Console.SetOut(heard);
		heard.GetStringBuilder().Clear();
		foreach (string line in lines) {
			Host.Play(line);
		}
		return heard.ToString();
	}

	// Loads level1 and waits out the cube's first 0.5 s without control.
	static void Begin() {
		Host.Begin();
		// The first frame lays out the level; the other 30, at 1/60 s each, make the 0.5 s.
		Play(Enumerable.Repeat("", 31).ToArray());
	}

	static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void HorizontalTurnsTheCube() {
		Begin();
		Play("Horizontal=1", "Horizontal=1");
		Assert.True(Host.cube.transform.eulerAngles.z < 0.0f);
	}

	[Fact]
	public void SlowmotionSlowsTimeWithEffectsThatGoOffAtFullSpeed() {
		Begin();
		Play("SlowmotionL");
		Assert.EndsWith("Time Rate: x0.50", GUILayout.boxes[0]);
		Assert.Equal(0.82f, Find<MotionBlur>("Camera").blurAmount);
		Assert.True(Find<AudioEchoFilter>("Camera").enabled && Find<AudioLowPassFilter>("Camera").enabled);
		Play("SlowmotionL SlowmotionR=1");
		Assert.Equal(0.25f, Time.timeScale);
		// An empty line releases everything, since Host.Play clears Input first.
		Play("");
		Assert.Equal(0.0f, Find<MotionBlur>("Camera").blurAmount);
		Assert.False(Find<AudioEchoFilter>("Camera").enabled || Find<AudioLowPassFilter>("Camera").enabled);
	}

	[Fact]
	public void OnlyAGrowingPoleOnTheGroundKicksTheCubeAndPolesShrinkWhenLetGo() {
		Begin();
		// Down grows the pole in the air, and the frames that touch hold no Down, so no kick may
		// follow.
		Play("Down", "@DownPole", "@DownPole", "");
		Assert.Equal(0.0f, Host.cube.rigidbody.velocity.y);
		// The first of these frames enters the trigger and the second stays; the touchdown sound
		// prints once.
		Assert.Equal("sound touchdown\n", Play("Down @DownPole", "Down @DownPole"));
		Assert.True(Host.cube.rigidbody.velocity.y > 0.0f);
		Play("", "", "");
		Assert.True(Find<Transform>("DownPole").localScale.y < 1.5f);
	}

	[Fact]
	public void ManWalksFacingTheRollAndStaysUpright() {
		Begin();
		Play("Horizontal=1", "Horizontal=1");
		int frame = Find<SpriteSheetUVTexture>("Man").frame;
		Assert.InRange(frame, 3, 5);
		// Offsets step by an eighth per frame, so frame 4 would read 0.5.
		Assert.Equal(frame / 8.0f, Find<Renderer>("Man").sharedMaterial.GetTextureOffset("_MainTex").x);
		Assert.True(Find<Transform>("Man").localScale.x < 0.0f);
		Assert.Equal(0.0f, Find<Transform>("Man").eulerAngles.z, 3);
	}

	[Fact]
	public void DamageRespawnsTheCubeDeafForHalfASecond() {
		Begin();
		Assert.EndsWith("Damage\nparticles Damage\nsound Damage\n", Play("Down @DownPole", "Down @DownPole", "@Damage"));
		Assert.Equal(1.0f, Host.cube.transform.position.y);
		Assert.Equal(0.1f, Find<Transform>("DownPole").localScale.y);
		// 28 frames at 1/60 s stay under half a second, so Horizontal must leave both velocity and
		// spin at zero.
		Play(Enumerable.Repeat("Horizontal=1", 28).ToArray());
		Assert.Equal(0.0f, Host.cube.rigidbody.velocity.y + Host.cube.rigidbody.angularVelocity.z);
	}

	[Fact]
	public void BackReloadsThenGoalAndStartLoadTheNextLevel() {
		Begin();
		// The reload runs at the start of the second frame, so under 0.1 s has passed.
		Play("Back", "");
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		Assert.Equal("Goal\nsound goal\n", Play("@Goal"));
		Assert.Contains("GOAL!\nNEXTSTAGE: START or SPACE", GUILayout.boxes);
		Play("Start", "");
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void ReachedGoalSoundsOnceAndStopsBackAndDamageButBackWithStartLoadsLevel1() {
		Begin();
		// The second @Goal follows an empty frame and so enters again, yet adds no sound, and Back
		// and Damage print nothing.
		Assert.Equal("Goal\nsound goal\n", Play("@Goal", "", "@Goal", "Back", "@Damage"));
		Assert.True(Goal.Reached);
		Play("Start", "", "Back Start", "");
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void TouchesCountOnlyForThePlayer() {
		Begin();
		Collider rock = new GameObject("Rock").AddComponent<Collider>();
		// With no lines Play only empties the writer, so the check reads just what the direct
		// messages print.
		Play();
		foreach (string name in new[] { "Damage", "Goal", "SecretGoal" }) {
			GameObject.Find(name).SendMessage("OnTriggerEnter", rock);
		}
		Assert.Equal("", heard.ToString());
		Assert.False(Goal.Reached);
	}

	[Fact]
	public void SecretGoalOpensTheStudioPage() {
		Begin();
		Assert.Contains("open http://studio.example/", Play("@SecretGoal"));
	}

	[Fact]
	public void CameraFollowsTheCube() {
		Begin();
		Play("Right Down @RightPole @DownPole", "Right Down @RightPole @DownPole", "");
		Assert.True(Host.cube.transform.position.x < 0.0f && Host.cube.transform.position.y > 1.0f);
		// Compared as text, so only x and y to two decimals must match.
		Assert.Equal(Host.cube.transform.position.ToString(), Find<Transform>("Camera").position.ToString());
	}

	[Fact]
	public void HudShowsTheGameAndKeysLeaveFullScreenAndOpenPlayism() {
		Begin();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.False(Screen.showCursor);
		Assert.Equal(new[] { "Project TorqueL prototype ver.201303 @ E3: level1\nTime Rate: x1.00", "Cancel FullScreen: ESC", "Press [Enter] to go to the Playism site", "RETRY: BACK or BACKSPACE" }, GUILayout.boxes);
		Assert.Contains("playism-games.com", Play("Return Escape"));
		Assert.DoesNotContain("Cancel FullScreen: ESC", GUILayout.boxes);
		CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
		Assert.Contains("playism.jp", Play("Return"));
		// Reset so later facts do not run under ja-JP.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
	}
}
