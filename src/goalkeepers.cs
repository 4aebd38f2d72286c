/*
 * Plays a goalkeeper catch animation once each time other code sets the static flag, then blends
 * back to the rest clip.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class goalkeepers : MonoBehaviour {
	[System.NonSerialized]
	public static bool goalkeeperanim;
	public GameObject animationObject;
	public virtual void Start() {
		goalkeeperanim = false;
	}
	public virtual void Update() {
		if (goalkeeperanim) {
			StartCoroutine(animatess());
			// Clearing the flag here makes one trigger start one coroutine; setting it again
			// mid-animation starts another alongside it.
			goalkeeperanim = false;
		}
	}
	public virtual IEnumerator animatess() {
		gameObject.animation.CrossFade("goalkeeper_get_ball_front");
		yield return new WaitForSeconds(5);
		gameObject.animation.Stop("goalkeeper_get_ball_front");
		gameObject.animation.CrossFade("goalkeeper_rest");
		yield return new WaitForSeconds(animation["goalkeeper_rest"].length);
	}
	public virtual void Main() {
	}
}
