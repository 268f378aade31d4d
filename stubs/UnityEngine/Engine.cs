// Stand-in for Unity 4's UnityEngine: objects, components and the frame loop; no renderer, no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
}

public class GameObject : Object {
	public string tag;
	public Transform transform;
	internal List<Component> components = new();

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	public bool CompareTag(string tag) => this.tag == tag;

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

	public void SendMessage(string methodName, object value = null) {
		foreach (Component component in components) {
			component.Call(methodName, value);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.rigidbody;
	public AudioSource audio => GetComponent<AudioSource>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public Renderer renderer => GetComponent<Renderer>();

	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

	public Component GetComponent(string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);

	// Calls the method of that name, public or private; one that returns IEnumerator runs as a coroutine.
	internal void Call(string methodName, object value) {
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null) {
			Engine.Run(method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator);
		}
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	public void StartCoroutine(string methodName) => Call(methodName, null);
}

public class WaitForSeconds {
	internal float seconds;

	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

public class Collider : Component {
}

// Turns about z alone; the world angle adds the parent's.
public class Transform : Component {
	public Transform parent;
	public Vector3 position;
	public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
	float angle;
	public Vector3 eulerAngles => new Vector3(0.0f, 0.0f, angle + (parent == null ? 0.0f : parent.eulerAngles.z));

	public Vector3 up => new Vector3(-MathF.Sin(eulerAngles.z * MathF.PI / 180.0f), MathF.Cos(eulerAngles.z * MathF.PI / 180.0f), 0.0f);

	public void Rotate(float x, float y, float z) => angle += z;
}

public enum ForceMode {
	Force,
	Impulse,
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public Vector3 angularVelocity;
	public void AddForce(Vector3 force, ForceMode mode) => velocity += (mode == ForceMode.Impulse ? force : force * Time.deltaTime);
	public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.deltaTime;
}

public class RequireComponent : Attribute {
	/// <summary>
	/// The type is dropped, so AddComponent adds nothing alongside, unlike Unity, which adds the
	/// required component too.
	/// </summary>
	public RequireComponent(Type type) {
	}
}

public class ExecuteInEditMode : Attribute {
}

// The frame loop; the host lays out the levels and names what the player touches.
public static class Engine {
	public static Action<string> layOut;
	internal static List<GameObject> objects = new();
	internal static string levelToLoad;
	static List<IEnumerator> routines = new();
	static List<GameObject> touching = new();

	internal static void Run(IEnumerator routine) {
		if (routine != null && routine.MoveNext()) {
			routines.Add(routine);
		}
	}

	public static void Frame(params string[] touched) {
		if (levelToLoad != null) {
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = levelToLoad;
			levelToLoad = null;
			layOut(Application.loadedLevelName);
			Time.timeSinceLevelLoad = 0.0f;
			Send("Awake");
			Send("Start");
		}

		Send("FixedUpdate");
		// Bodies here only move by their own velocity and spin, with no gravity, unlike Unity,
		// where a Rigidbody falls by default.
		foreach (Rigidbody body in objects.Select(o => o.rigidbody).Where(r => r != null)) {
			body.transform.position += body.velocity * Time.deltaTime;
			body.transform.Rotate(0.0f, 0.0f, body.angularVelocity.z * Time.deltaTime * 180.0f / MathF.PI);
		}

		Collider player = objects.First(o => o.CompareTag("Player")).GetComponent<Collider>();
		List<GameObject> now = objects.Where(o => touched.Contains(o.name)).ToList();
		foreach (GameObject o in now) {
			o.SendMessage(touching.Contains(o) ? "OnTriggerStay" : "OnTriggerEnter", player);
		}
		// A name that drops out gets no OnTriggerExit here, unlike Unity, which sends one.
		touching = now;
		Send("Update");
		routines.RemoveAll(routine => {
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			return (wait == null || (wait.seconds -= Time.deltaTime) <= 0.0f) && !routine.MoveNext();
		});
		GUILayout.boxes.Clear();
		Send("OnGUI");
		Time.timeSinceLevelLoad += Time.deltaTime;
	}

	static void Send(string methodName) {
		foreach (GameObject o in objects) {
			o.SendMessage(methodName);
		}
	}
}
