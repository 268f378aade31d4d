/*
 * Marks the level won in a static flag, which Damage and Subtitle read, and handles the buttons
 * that load levels.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Goal : MonoBehaviour {
	public AudioClip goalAudioClip;
	public string nextLevel = string.Empty;

	private static bool reached = false;
	public static bool Reached {
		get {
			return reached;
		}
	}

	void Start () {
		// The static value survives scene loads, so each level clears it here.
		reached = false;
	}

	void Update () {
		if (Input.GetButton("Back")) {
			if (Input.GetButton("Start")) {
				Application.LoadLevel("level1");
			}
			else if (!reached) {
				// Reloading the current level works only before the goal; Back together with Start
				// loads the first level.
				Application.LoadLevel(Application.loadedLevelName);
			}
		}

		if (Input.GetButton("Start") && reached) {
			Application.LoadLevel(nextLevel);
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player") && !reached) {
			Debug.Log("Goal");
			audio.PlayOneShot(goalAudioClip);
			reached = true;
		}
	}
}
