/*
 * Plays saque_esquina for four seconds and then blends to backwards whenever other code sets the
 * static playeranim flag, checked once per frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class players : MonoBehaviour {
	[System.NonSerialized]
	public static bool playeranim;
	public GameObject animationObject;
	public virtual void Start() {
		playeranim = false;
	}
	public virtual void Update() {
		if (playeranim) {
			StartCoroutine(animatess());
			playeranim = false;
		}
	}
	public virtual IEnumerator animatess() {
		gameObject.animation.CrossFade("saque_esquina");
		yield return new WaitForSeconds(4f);
		gameObject.animation.Stop("saque_esquina");
		gameObject.animation.CrossFade("backwards");
		// This wait only holds the coroutine open for one pass of the backwards clip.
		yield return new WaitForSeconds(animation["backwards"].length);
	}
	public virtual void Main() {
	}
}
