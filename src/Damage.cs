/*
 * Trigger that plays its particles and sound and sends Respawn to a Player-tagged object entering
 * it, unless the goal is reached.
 */
using UnityEngine;

public class Damage : MonoBehaviour {
	void Start () {
		particleSystem.Play();
	}

	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player") && !Goal.Reached) {
			Debug.Log("Damage");
			particleSystem.Play();
			audio.Play();
			other.gameObject.SendMessage("Respawn");
		}
	}
}
