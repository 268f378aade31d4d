/*
 * Drives the player body each fixed step. Horizontal input becomes torque on its rigidbody, and
 * two slow-motion inputs scale the global time scale. Four buttons grow or shrink four pole
 * objects, and walk or wait messages go to the man object. Respawn resets the position, velocities
 * and poles, then blocks input for half a second through the control flag.
 */
using UnityEngine;
using System.Collections;

public class Cube : MonoBehaviour {
	Vector3 torque;
	public float accel = 75.0f;
	public float slowFactor = 0.5f;

	/// <summary>
	/// Captured in Start; Respawn teleports the body back here.
	/// </summary>
	Vector3 respawnPoint;

	public GameObject downPole;
	public GameObject rightPole;
	public GameObject leftPole;
	public GameObject upPole;
	public Vector3 poleMaxScale = new Vector3(1.0f, 4.5f, 1.0f);
	/// <summary>
	/// Poles ease toward this while their button is released and snap to it on respawn.
	/// </summary>
	Vector3 poleMinScale = new Vector3(1.0f, 0.1f, 1.0f);
	float lerpRate = 0.2f;

	public GameObject manObject;

	bool control;

	void Start () {
		torque = Vector3.zero;
		respawnPoint = transform.position;
		StartCoroutine("Respawn");
	}

	void Update () {
	}

	void FixedUpdate () {
		// Reset every step before multiplying, so slow motion lasts only while its input is held,
		// and it ends even while control is off.
		Time.timeScale = 1.0f;

		if (!control) {
			return;
		}

		torque.z = -Input.GetAxis("Horizontal") * accel;

		if (Input.GetButton("SlowmotionL")) {
			Time.timeScale *= slowFactor;
		}
		else {
			// Example with slowFactor 0.5: an axis value of -1 gives a factor of 0.5, and both
			// inputs fully held give 0.25.
			Time.timeScale *= (1.0f + Input.GetAxis("SlowmotionL") * slowFactor);
		}

		if (Input.GetButton("SlowmotionR")) {
			Time.timeScale *= slowFactor;
		}
		else {
			Time.timeScale *= (1.0f - Input.GetAxis("SlowmotionR") * slowFactor);
		}

		gameObject.rigidbody.AddTorque(torque);

		// Man animation.
		if (torque.z > 0.0f) {
			manObject.SendMessage("SetRightDirection");
			manObject.SendMessage("SetWalkState");
		}
		else if (torque.z < 0.0f) {
			manObject.SendMessage("SetLeftDirection");
			manObject.SendMessage("SetWalkState");
		}
		else {
			manObject.SendMessage("SetWaitState");
		}

		// Poles
		if (Input.GetButton("Down")) {
			// Moves 20% of the remaining gap per fixed step; for example, a height of 0.1 heading
			// for 4.5 becomes 0.98 after one step.
			downPole.transform.localScale = Vector3.Lerp (downPole.transform.localScale, poleMaxScale, lerpRate);
		}
		else {
			downPole.transform.localScale = Vector3.Lerp (downPole.transform.localScale, poleMinScale, lerpRate);
		}

		if (Input.GetButton("Right")) {
			rightPole.transform.localScale = Vector3.Lerp (rightPole.transform.localScale, poleMaxScale, lerpRate);
		}
		else {
			rightPole.transform.localScale = Vector3.Lerp (rightPole.transform.localScale, poleMinScale, lerpRate);
		}

		if (Input.GetButton("Left")) {
			leftPole.transform.localScale = Vector3.Lerp (leftPole.transform.localScale, poleMaxScale, lerpRate);
		}
		else {
			leftPole.transform.localScale = Vector3.Lerp (leftPole.transform.localScale, poleMinScale, lerpRate);
		}

		if (Input.GetButton("Up")) {
			upPole.transform.localScale = Vector3.Lerp (upPole.transform.localScale, poleMaxScale, lerpRate);
		}
		else {
			upPole.transform.localScale = Vector3.Lerp (upPole.transform.localScale, poleMinScale, lerpRate);
		}
	}

	IEnumerator Respawn() {
		transform.position = respawnPoint;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;

		downPole.transform.localScale = poleMinScale;
		rightPole.transform.localScale = poleMinScale;
		leftPole.transform.localScale = poleMinScale;
		upPole.transform.localScale = poleMinScale;

		control = false;

		// Input stays ignored for this half second, while FixedUpdate keeps resetting the time
		// scale.
		yield return new WaitForSeconds(0.5f);
		control = true;
	}
}
