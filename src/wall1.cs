/*
 * Plays jump_backwards for one second, then blends to rest, when other code sets the static
 * wallanim flag checked each frame in Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class wall1 : MonoBehaviour {
	[System.NonSerialized]
	public static bool wallanim;
	public virtual void Start() {
		// Static, so this reset also clears a trigger set before this object starts.
		wallanim = false;
	}
	public virtual void Update() {
		if (wallanim) {
			StartCoroutine(animatess());
			wallanim = false;
		}
	}
	public virtual IEnumerator animatess() {
		gameObject.animation.CrossFade("jump_backwards");
		yield return new WaitForSeconds(1);
		gameObject.animation.Stop("jump_backwards");
		gameObject.animation.CrossFade("rest");
		yield return new WaitForSeconds(animation["rest"].length);
	}
	public virtual void Main() {
	}
}
