/*
 * Update polls the static player2anim flag each frame; when set, it clears it and runs a coroutine
 * that plays saque_esquina for four seconds, then backwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class players2 : MonoBehaviour {
	[System.NonSerialized]
	public static bool player2anim;
	public GameObject animationObject;
	public virtual void Start() {
		// Static, so this reset also discards a trigger raised before this object starts.
		player2anim = false;
	}
	public virtual void Update() {
		if (player2anim) {
			StartCoroutine(animatess());
			player2anim = false;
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
