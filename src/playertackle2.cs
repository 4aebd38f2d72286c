/*
 * Whenever other code sets the static IsTackle2 flag, Update starts a coroutine that plays turn
 * for two seconds and then blends to rest.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class playertackle2 : MonoBehaviour {
	[System.NonSerialized]
	public static bool IsTackle2;
	public virtual void Start() {
		IsTackle2 = false;
	}
	public virtual void Update() {
		if (IsTackle2) {
			StartCoroutine(animatess());
			// Cleared right away so one trigger starts exactly one coroutine.
			IsTackle2 = false;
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
