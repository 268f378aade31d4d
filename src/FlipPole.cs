/*
 * Pushes the parent rigidbody opposite the pole's up axis while the pole grows inside a trigger,
 * by the height gained since the last step times force.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class FlipPole : MonoBehaviour {
	float force = 2.0f;
	bool trigger;
	float lastScaleY;
	public AudioClip touchDownAudioClip;

	void Start () {
	}
	
	void FixedUpdate () {
		if (trigger) {
			if (lastScaleY < transform.localScale.y) {
				transform.parent.gameObject.rigidbody.AddForce(-transform.up * (transform.localScale.y - lastScaleY) * force, ForceMode.Impulse);
			}
			// Cleared each step, so only OnTriggerStay keeps the push going.
			trigger = false;
		}
		lastScaleY = transform.localScale.y;
	}

	void OnTriggerEnter() {
		trigger = true;
		audio.PlayOneShot(touchDownAudioClip);
	}

	void OnTriggerStay() {
		trigger = true;
	}
}
