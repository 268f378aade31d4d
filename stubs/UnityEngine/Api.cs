// Stand-in for Unity 4's UnityEngine: input, time, screen, GUI, sound and maths. What a player would see or hear
// and nothing keeps goes to the console; no page is opened.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public static class Time {
	public static float timeScale = 1.0f;
	public static float timeSinceLevelLoad;
	/// <summary>
	/// Derived from the target frame rate, e.g. 1/60 s at 60 with timeScale 1, unlike Unity, which
	/// measures the last frame.
	/// </summary>
	public static float deltaTime => timeScale / Application.targetFrameRate;
}

public enum KeyCode {
	Escape,
	Return,
}

public static class Input {
	public static Dictionary<string, float> axes = new();
	public static HashSet<string> buttons = new();
	public static HashSet<KeyCode> keys = new();
	public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}

public enum SystemLanguage {
	English,
	Japanese,
	Unknown,
}

public enum RuntimePlatform {
	LinuxPlayer,
	Android,
}

public static class Application {
	public static int targetFrameRate = -1;
	public static string loadedLevelName;
	public static RuntimePlatform platform;

	public static SystemLanguage systemLanguage {
		get {
			string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
			return language == "ja" ? SystemLanguage.Japanese : language == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
		}
	}

	public static void LoadLevel(string name) => Engine.levelToLoad = name;
	public static void OpenURL(string url) => Console.WriteLine("open " + url);
}

public static class Screen {
	public static bool fullScreen = true;
	public static bool showCursor = true;
	public static int width;
	public static int height;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Mathf {
	public static float Abs(float f) => Math.Abs(f);
}

public struct Vector2 {
	public float x;
	public float y;
	public static readonly Vector2 zero;
}

public struct Vector3 {
	public float x;
	public float y;
	public float z;
	public static readonly Vector3 zero;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a) => a * -1.0f;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 Lerp(Vector3 from, Vector3 to, float t) => from + (to + -from) * t;
	/// <summary>
	/// Shows only x and y with two decimals, unlike Unity, which also shows z.
	/// </summary>
	public override string ToString() => string.Format("({0:F2}, {1:F2})", x, y);
}

public struct Rect {
	/// <summary>
	/// Keeps none of its arguments, unlike Unity's Rect, which stores them.
	/// </summary>
	public Rect(float left, float top, float width, float height) {
	}
}

public enum TextAnchor {
	MiddleLeft,
	MiddleCenter,
}

public class GUIStyle {
	public TextAnchor alignment;
}

public class GUISkin {
	public GUIStyle box = new();
}

public static class GUI {
	public static GUISkin skin;
}

// Keeps the frame's boxes for the host to print; areas only place them.
public static class GUILayout {
	public static List<string> boxes = new();
	public static void Box(string text) => boxes.Add(text);

	public static void BeginArea(Rect screenRect) {
	}

	public static void EndArea() {
	}
}

public class AudioClip : Object {
}

public class AudioSource : Behaviour {
	public void Play() => Console.WriteLine("sound " + gameObject.name);
	public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}

public class AudioEchoFilter : Behaviour {
}

public class AudioLowPassFilter : Behaviour {
}

public class ParticleSystem : Component {
	public void Play() => Console.WriteLine("particles " + gameObject.name);
}

public class Material {
	Dictionary<string, Vector2> scales = new();
	Dictionary<string, Vector2> offsets = new();
	public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;
	public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
	public Vector2 GetTextureOffset(string propertyName) => offsets[propertyName];
}

public class Renderer : Component {
	public Material sharedMaterial;
}
