/*
 * Picks a sprite frame every frame from a state set by messages such as those Cube sends, and
 * passes it through SetFrame to components on the same object. Facing is the sign of the stored x
 * scale, which is reapplied every frame.
 */
using UnityEngine;

public class ManAnimate : MonoBehaviour {
	enum State : int {
		Wait,
		Walk,
		Brake,
	}
	State currentState;

	float waitStateTime = 2.0f;
	float walkStateTime = 0.3f;

	float progress;
	Vector3 scale;

	void Start () {
		currentState = State.Wait;

		scale = gameObject.transform.localScale;
	}

	void Update () {
		gameObject.transform.localScale = scale;

		switch (currentState) {
		case State.Wait:
			// progress of 0 to 1.
			progress = Time.timeSinceLevelLoad % waitStateTime / waitStateTime;

			// The phase comes from time since level load, not from state entry; with the 2 s
			// cycle, frame 0 shows for 1 s, frame 1 for 0.2 s and frame 2 for 0.8 s.
			if (progress < 0.50f) {
				// Stay.
				gameObject.SendMessage("SetFrame", 0);
			}
			else if (progress < 0.60f) {
				// Blink eyes.
				gameObject.SendMessage("SetFrame", 1);
			}
			else {
				// Stay.
				gameObject.SendMessage("SetFrame", 2);
			}
			break;
		case State.Walk:
			// progress of 0 to 1.
			progress = Time.timeSinceLevelLoad % walkStateTime / walkStateTime;

			// The 0.3 s cycle splits into thirds of about 0.1 s.
			if (progress < 0.34f) {
				// Go.
				gameObject.SendMessage("SetFrame", 3);
			}
			else if (progress < 0.67f) {
				// Go further.
				gameObject.SendMessage("SetFrame", 4);
			}
			else {
				// return.
				gameObject.SendMessage("SetFrame", 5);
			}
			break;
		case State.Brake:
			// Stay.
			gameObject.SendMessage("SetFrame", 6);
			break;
		}
	}

	void SetRightDirection() {
		// Only the sign changes, so the magnitude read in Start is kept.
		scale.x = Mathf.Abs(scale.x);
	}

	void SetLeftDirection() {
		scale.x = -Mathf.Abs(scale.x);
	}

	void SetWaitState() {
		currentState = State.Wait;
	}

	void SetWalkState() {
		currentState = State.Walk;
	}

	void SetBrakeState() {
		currentState = State.Brake;
	}
}
