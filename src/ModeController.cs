using UnityEngine;
using System.Collections;

[System.Serializable]

public class ModeController : MonoBehaviour {
	public static bool isGameOver;
	public static bool isGamePaused;
	bool isPlaying;
	public virtual void Start() {
		isGameOver = false;
		isGamePaused = false;
	}
	// Sent by GameController when the countdown ends.
	public virtual void StartPlaying(string value) {
		isPlaying = true;
	}
	// Sent when a replay starts; the round waits until the replayed ball is resolved.
	public virtual void replayy(string value) {
		isGamePaused = true;
	}
	public virtual void Update() {
		if (GameController.IsCount) {
			isGameOver = true;
		}
		if (isGamePaused && !GameController.isreplay) {
			isGamePaused = false;
		}
	}
	public virtual void OnGUI() {
		if (isGameOver) {
			GUI.Label(new Rect(540, 380, 200, 40), "Game Over");
		} else if (isPlaying) {
			GUI.Label(new Rect(20, 20, 200, 40), "Score " + GameController.score);
		}
	}
}
