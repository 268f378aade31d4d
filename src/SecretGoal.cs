/*
 * Opens a web page in the system browser when a Player-tagged object enters the trigger.
 */
using UnityEngine;

public class SecretGoal : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			Application.OpenURL("http://studio.example/0x11110011torquel/");
		}
	}
}
