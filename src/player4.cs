/*
 * When other code sets the static player4anim flag, Update starts a coroutine that plays
 * saque_esquina for four seconds and then crossfades to backwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class player4 : MonoBehaviour {
	[System.NonSerialized]
	public static bool player4anim;
	public GameObject animationObject;
	/// <summary>
	/// Static, so this reset also drops a trigger set before this object starts.
	/// </summary>
	public virtual void Start() {
		player4anim = false;
	}
	public virtual void Update() {
		if (player4anim) {
			StartCoroutine(animatess());
			player4anim = false;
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
