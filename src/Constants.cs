using UnityEngine;
using System.Collections;

public class Constants {
	// PlayerPrefs keys; the value "ON" means on.
	public const string MUSIC = "MUSIC";
	public const string SOUND = "SOUND";
	// The mode the main menu chose: TimeAttackMode, TargetMode or RandomMode.
	public static string CURRENT_MODE = "TimeAttackMode";
	public static bool SHOULD_SKIP;
}
