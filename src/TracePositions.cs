/*
 * Each frame copies the chosen axes of the target's position onto this object and leaves the
 * others unchanged; by default it follows x and y and keeps its own z.
 */
using UnityEngine;

public class TracePositions : MonoBehaviour {
	public GameObject traceObject;
	public bool traceX = true;
	public bool traceY = true;
	public bool traceZ = false;

	Vector3 targetPosition;

	void Start () {
	}

	void Update () {
		targetPosition = transform.position;
		if (traceX) {
			targetPosition.x = traceObject.transform.position.x;
		}
		if (traceY) {
			targetPosition.y = traceObject.transform.position.y;
		}
		if (traceZ) {
			targetPosition.z = traceObject.transform.position.z;
		}

		transform.position = targetPosition;
	}
}
