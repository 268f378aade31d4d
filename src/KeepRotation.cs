/*
 * Cancels the object's z rotation every frame so it stays upright.
 */
using UnityEngine;

public class KeepRotation : MonoBehaviour {
	void Start () {
	}

	void Update () {
		transform.Rotate(0.0f, 0.0f, -transform.eulerAngles.z);
	}
}
