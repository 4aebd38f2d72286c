using UnityEngine;
using System.Collections;

[System.Serializable]

public class RotateAround : MonoBehaviour {
	public float degreesPerSecond = 720;
	public virtual void Update() {
		// Spins the ball about its own axis while enabled.
		transform.rotation = transform.rotation * Quaternion.Euler(degreesPerSecond * Time.deltaTime, 0, 0);
	}
}
