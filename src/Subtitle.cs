/*
 * Runs the on-screen overlay and the slow-motion effects. It caps the frame rate and hides the
 * cursor, then each frame turns on motion blur and the echo and low-pass audio filters from the
 * same object whenever the time scale is below one. OnGUI draws the level name and time scale,
 * control hints and the goal message, reading Goal.Reached.
 */
using UnityEngine;

public class Subtitle : MonoBehaviour {
	MotionBlur motionBlur;
	AudioEchoFilter audioEchoFilter;
	AudioLowPassFilter audioLowPassFilter;

	public GUISkin guiSkin;

	void Awake() {
		Application.targetFrameRate = 60;
	}

	void Start() {
		Screen.showCursor = false;

		motionBlur = gameObject.transform.GetComponent("MotionBlur") as MotionBlur;
		audioEchoFilter = (AudioEchoFilter)GetComponent("AudioEchoFilter");
		audioLowPassFilter = (AudioLowPassFilter)GetComponent("AudioLowPassFilter");
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Screen.fullScreen = false;
		}

		if (Input.GetKeyDown(KeyCode.Return)) {
			if (Application.systemLanguage == SystemLanguage.Japanese) {
				Application.OpenURL("http://www.playism.jp/games/torquel/");
			}
			else {
				Application.OpenURL("http://www.playism-games.com/games/torquel/");
			}
		}

		// Cube sets the time scale each fixed step, so these effects follow the slow-motion
		// inputs.
		if (Time.timeScale < 1.0f) {
			motionBlur.blurAmount = 0.82f;
			audioEchoFilter.enabled = true;
			audioLowPassFilter.enabled = true;
		}
		else {
			motionBlur.blurAmount = 0.0f;
			audioEchoFilter.enabled = false;
			audioLowPassFilter.enabled = false;
		}
	}

	void OnGUI() {
		GUI.skin = guiSkin;

		// Upper Left.
		GUI.skin.box.alignment = TextAnchor.MiddleLeft;
		// Time scale shown with two decimals, for example 0.25 as x0.25.
		GUILayout.Box("Project TorqueL prototype ver.201303 @ E3: " + Application.loadedLevelName + "\n" + "Time Rate: x" + Time.timeScale.ToString("F2"));
		// Center.
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;

		if (Screen.fullScreen && Application.platform != RuntimePlatform.Android) {
			GUILayout.Box("Cancel FullScreen: ESC");
		}

		// Upper right.
		GUILayout.BeginArea(new Rect(Screen.width - Screen.width/3, 0, Screen.width/3, Screen.height/3));
		// The enclosing area is the top-right third; at a width of 1280 it starts at x 854 and is
		// 426 wide.
		GUILayout.Box("Press [Enter] to go to the Playism site");
		GUILayout.EndArea();

		if (Goal.Reached) {
			// Boxes outside areas stack below the upper-left ones.
			GUILayout.Box("NEXTSTAGE: START or SPACE");
			GUILayout.BeginArea(new Rect(Screen.width/3, Screen.height/2, Screen.width/3, Screen.height/3));
			GUILayout.Box("GOAL!\nNEXTSTAGE: START or SPACE");
			GUILayout.EndArea();
		}
		else {
			GUILayout.Box("RETRY: BACK or BACKSPACE");
		}
	}
}
