// The host, in Unity's place: lays out each level as its scene would, then plays one frame for each line of input.
using System;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// The level's player cube; Child parents the poles and the man to it, so LayOut must create it
	/// first.
	/// </summary>
	public static GameObject cube;

	static void Main() {
		// Begin only queues level1; the level is laid out inside the first Frame that Play runs.
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Play(line));
		}
	}

	public static void Begin() {
		Engine.layOut = LayOut;
		Application.LoadLevel("level1");
	}

	public static void LayOut(string level) {
		cube = new GameObject("Cube");
		// Frame looks up the player's Collider by this tag on every frame.
		cube.tag = "Player";
		cube.transform.position = new Vector3(0.0f, 1.0f, 0.0f);
		cube.AddComponent<Rigidbody>();
		cube.AddComponent<Collider>();
		Cube player = cube.AddComponent<Cube>();
		// Pole angles about z set where each pole's up points: 180 gives (0, -1), down; -90 gives
		// (1, 0), right; 90 gives (-1, 0), left.
		player.downPole = Pole("DownPole", 180.0f);
		player.rightPole = Pole("RightPole", -90.0f);
		player.leftPole = Pole("LeftPole", 90.0f);
		player.upPole = Pole("UpPole", 0.0f);

		GameObject man = Child("Man", 0.0f);
		man.AddComponent<ManAnimate>();
		man.AddComponent<SpriteSheetUVTexture>();
		man.AddComponent<Renderer>().sharedMaterial = new Material();
		man.AddComponent<KeepRotation>();
		player.manObject = man;

		GameObject hazard = new GameObject("Damage");
		hazard.AddComponent<ParticleSystem>();
		hazard.AddComponent<AudioSource>();
		hazard.AddComponent<Damage>();

		GameObject goal = new GameObject("Goal");
		goal.AddComponent<AudioSource>();
		Goal goalScript = goal.AddComponent<Goal>();
		goalScript.goalAudioClip = new AudioClip { name = "goal" };
		// Substring(5) drops "level", so "level1" gives 1 and nextLevel becomes "level2"; a name
		// with no number there makes int.Parse throw.
		goalScript.nextLevel = "level" + (int.Parse(level.Substring(5)) + 1);

		new GameObject("SecretGoal").AddComponent<SecretGoal>();

		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0.0f, 1.0f, -10.0f);
		camera.AddComponent<TracePositions>().traceObject = cube;
		camera.AddComponent<MotionBlur>();
		camera.AddComponent<AudioEchoFilter>();
		camera.AddComponent<AudioLowPassFilter>();
		camera.AddComponent<Subtitle>().guiSkin = new GUISkin();
	}

	static GameObject Pole(string name, float angle) {
		GameObject pole = Child(name, angle);
		pole.AddComponent<AudioSource>();
		pole.AddComponent<FlipPole>().touchDownAudioClip = new AudioClip { name = "touchdown" };
		return pole;
	}

	static GameObject Child(string name, float angle) {
		GameObject child = new GameObject(name);
		child.transform.parent = cube.transform;
		child.transform.Rotate(0.0f, 0.0f, angle);
		return child;
	}

	public static string Play(string line) {
		// Input holds only this line; anything it does not name reads as released or zero.
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.keys.Clear();
		// Each word is tried as name=value for an axis, then as a KeyCode, then, unless it starts
		// with @, as a held button.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		foreach (string word in words) {
			string[] axis = word.Split('=');
			KeyCode key;
			if (axis.Length == 2) {
				Input.axes[axis[0]] = float.Parse(axis[1]);
			}
			else if (Enum.TryParse(word, out key)) {
				Input.keys.Add(key);
			}
			else if (word[0] != '@') {
				Input.buttons.Add(word);
			}
		}
		// Touched names lose the @; one named on consecutive lines gets OnTriggerStay after its
		// first OnTriggerEnter.
		Engine.Frame(words.Where(w => w[0] == '@').Select(w => w.Substring(1)).ToArray());

		Transform man = GameObject.Find("Man").transform;
		// Boxes print with newlines as " / ", vectors show only x and y, and facing is the man's x
		// scale.
		return string.Format("[{0}] cube {1} v {2} angle {3:F1} poles {4:F2} {5:F2} {6:F2} {7:F2} man frame {8} facing {9} angle {10:F1} camera {11} blur {12}",
			string.Join("] [", GUILayout.boxes).Replace("\n", " / "), cube.transform.position, cube.rigidbody.velocity, cube.transform.eulerAngles.z,
			Length("DownPole"), Length("RightPole"), Length("LeftPole"), Length("UpPole"), man.GetComponent<SpriteSheetUVTexture>().frame, man.localScale.x, man.eulerAngles.z,
			GameObject.Find("Camera").transform.position, GameObject.Find("Camera").GetComponent<MotionBlur>().blurAmount);
	}

	static float Length(string pole) {
		// A pole's length is its y scale; an unknown name makes Find return null and this line
		// throw.
		return GameObject.Find(pole).transform.localScale.y;
	}
}
