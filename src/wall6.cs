/*
 * Plays wall6's jump once each time the static wallanim6 is set: Update clears it and starts a
 * coroutine that cross-fades jump_backwards for one second, then stops it and cross-fades rest.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class wall6 : MonoBehaviour {
	[System.NonSerialized]
	public static bool wallanim6;
	public virtual void Start() {
		wallanim6 = false;
	}
	public virtual void Update() {
		if (wallanim6) {
			StartCoroutine(animatess());
			wallanim6 = false;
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
