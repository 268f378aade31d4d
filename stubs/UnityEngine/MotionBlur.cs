// Stand-in for MotionBlur, the image effect of Unity's Standard Assets: it keeps its amount and draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
	public float blurAmount;
}
