/*
 * Plays turn for two seconds, then blends to rest, each time other code sets the static IsTackle3
 * flag polled in Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class playertackle3 : MonoBehaviour {
	[System.NonSerialized]
	public static bool IsTackle3;
	public virtual void Start() {
		// Static, so this reset also drops a trigger set before this object starts.
		IsTackle3 = false;
	}
	public virtual void Update() {
		if (IsTackle3) {
			StartCoroutine(animatess());
			IsTackle3 = false;
		}
	}
	public virtual IEnumerator animatess() {
		gameObject.animation.CrossFade("turn");
		yield return new WaitForSeconds(2f);
		gameObject.animation.Stop("turn");
		gameObject.animation.CrossFade("rest");
		yield return new WaitForSeconds(animation["rest"].length);
	}
	public virtual void Main() {
	}
}
