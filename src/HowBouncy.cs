/*
 * Records in static flags what the ball hit, going by the other object's name. plus_ten, clok and
 * the three targets each set their own flag, with large, med or small telling which target was
 * hit. The goalkeeper or anything else counts as a miss, and the goalkeeper also sets
 * goalkeepers.goalkeeperanim.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class HowBouncy : MonoBehaviour {
	public static bool isplusten, istarget, isclok, large, med, small, miss;
	public virtual void Start() {
		// Each new ball starts clean before GameController reads the flags again.
		isplusten = istarget = isclok = large = med = small = miss = false;
	}
	public virtual void OnCollisionEnter(Collision collision) {
		string hit = collision.gameObject.name;
		if (hit == "plus_ten") {
			isplusten = true;
		} else if (hit == "target") {
			istarget = large = true;
		} else if (hit == "med_target") {
			istarget = med = true;
		} else if (hit == "small_target") {
			istarget = small = true;
		} else if (hit == "clok") {
			isclok = true;
		} else if (hit == "goalkeeper") {
			goalkeepers.goalkeeperanim = true;
			miss = true;
		} else {
			miss = true;
		}
	}
}
