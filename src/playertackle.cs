/*
 * Plays the turn clip for two seconds and then blends to rest whenever other code sets the static
 * IsTackle flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class playertackle : MonoBehaviour {
	[System.NonSerialized]
	public static bool IsTackle;
	public virtual void Start() {
		IsTackle = false;
	}
	public virtual void Update() {
		if (IsTackle) {
			StartCoroutine(animatess());
			IsTackle = false;
		}
	}
	public virtual IEnumerator animatess() {
		gameObject.animation.CrossFade("turn");
		yield return new WaitForSeconds(2f);
		gameObject.animation.Stop("turn");
		gameObject.animation.CrossFade("rest");
		// This wait only holds the coroutine open for one pass of the rest clip.
		yield return new WaitForSeconds(animation["rest"].length);
	}
	public virtual void Main() {
	}
}
