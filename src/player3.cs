/*
 * Plays the saque_esquina clip for four seconds, then blends to backwards, each time other code
 * sets the static flag polled by Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class player3 : MonoBehaviour {
	[System.NonSerialized]
	public static bool player3anim;
	public GameObject animationObject;
	public virtual void Start() {
		player3anim = false;
	}
	public virtual void Update() {
		if (player3anim) {
			StartCoroutine(animatess());
			// Cleared at once so the next frame does not start a second coroutine for the same
			// trigger.
			player3anim = false;
		}
	}
	public virtual IEnumerator animatess() {
		gameObject.animation.CrossFade("saque_esquina");
		yield return new WaitForSeconds(4f);
		gameObject.animation.Stop("saque_esquina");
		gameObject.animation.CrossFade("backwards");
		yield return new WaitForSeconds(animation["backwards"].length);
	}
	public virtual void Main() {
	}
}
