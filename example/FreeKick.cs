// The engine's part, in place of Unity: builds the free-kick scene that the scripts expect, with
// blank placeholder art, and plays it at 60 frames a second from one command a line on standard
// input, printing a line of what is in play after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene once in its constructor and then only drives the engine: Run turns commands
/// into input and frames, and Status reads statics and positions back, so state carries over from
/// command to command.
/// </summary>
public class FreeKick
{
	/// <summary>
	/// Play and Touch advance the engine by exactly this step, so time moves only in whole frames.
	/// </summary>
	const float Frame = 1f / 60;
	/// <summary>
	/// The order sets each target's x through 2 * i - 4, from clok at -4 to plus_ten at 4, and it
	/// is also the order Status lists them in.
	/// </summary>
	static readonly string[] targets = { "clok", "med_target", "small_target", "target", "plus_ten" };
	/// <summary>
	/// Run and Status look names up here, so a name that was never added throws
	/// KeyNotFoundException.
	/// </summary>
	public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	public FreeKick(string mode, string music, string sound)
	{
		// Must come first: it also empties PlayerPrefs, which would wipe the settings written just
		// below.
		Engine.Reset();
		Constants.CURRENT_MODE = mode;
		PlayerPrefs.SetString(Constants.MUSIC, music);
		PlayerPrefs.SetString(Constants.SOUND, sound);
		GameObject camera = Add("Main Camera", new Vector3(-15.44614f, 2.860605f, 27.9141f));
		camera.AddComponent<AudioSource>();
		GameController game = camera.AddComponent<GameController>();
		Add("BgMusic", new Vector3()).AddComponent<AudioSource>();
		GameObject modeController = Add("ModeController", new Vector3());
		modeController.tag = "ModeController";
		modeController.AddComponent<ModeController>();

		// Kept out of objects; Run and Status find the ball in play by the name ball(Clone)
		// instead.
		game.ball = new GameObject("ball", false);
		game.ball.AddComponent<Rigidbody>();
		game.ball.AddComponent<HowBouncy>();
		game.ball.AddComponent<RotateAround>().enabled = false;
		game.spawnPoints = new[] { Add("spawn1", new Vector3(-15, 0.44f, 35.4f)).transform, Add("spawn2", new Vector3(0, 0.44f, 30)).transform, Add("spawn3", new Vector3(15, 0.44f, 35.4f)).transform };
		// As each mode's scene holds them: TargetMode's three targets and RandomMode's plus_ten
		// stand ready; GameController picks time attack's.
		string[] ready = mode == "TargetMode" ? new[] { "target", "med_target", "small_target" } : mode == "RandomMode" ? new[] { "plus_ten" } : new string[0];
		// All five targets exist in every mode and only their active state differs, so the lookups
		// below and in Status always succeed; in RandomMode only plus_ten starts active, at (4,
		// 2.1, 54.5).
		for (int i = 0; i < targets.Length; i++)
			Add(targets[i], new Vector3(2 * i - 4, 2.1f, 54.5f)).SetActive(ready.Contains(targets[i]));
		game.clok = objects["clok"];
		game.med_target = objects["med_target"];
		game.small_target = objects["small_target"];
		game.target = objects["target"];
		game.plus_ten = objects["plus_ten"];

		game.timeGoTex = new[] { Art("count3", 200, 200), Art("count2", 200, 200), Art("count1", 200, 200), Art("go", 200, 200) };
		game.timeGoCurrTex = Art("ready", 200, 200);
		game.replay_btn = Art("replay_btn", 100, 50);
		game.replay_small = Art("replay_small", 100, 50);
		game.replay_large = Art("replay_large", 400, 200);
		game.top_cam = Art("top_cam", 100, 60);
		game.contentStyle = new GUIStyle();
		// Twelve blank styles so that index 11 exists; its name is what a button with no text
		// lists in GUI.shown.
		game.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 12).Select(i => new GUIStyle()).ToArray() };
		game.guiSkin.customStyles[11].name = "top_cam_button";
		game.startCroudSound = new AudioClip { name = "crowd" };
		game.shortWhistle = new AudioClip { name = "short_whistle" };
		game.longWhistle = new AudioClip { name = "long_whistle" };
		game.kick = new AudioClip { name = "kick" };

		Cast<players>("players", "saque_esquina", "backwards");
		Cast<players2>("players2", "saque_esquina", "backwards");
		Cast<player3>("player3", "saque_esquina", "backwards");
		Cast<player4>("player4", "saque_esquina", "backwards");
		Cast<playertackle>("playertackle", "turn", "rest");
		Cast<playertackle2>("playertackle2", "turn", "rest");
		Cast<playertackle3>("playertackle3", "turn", "rest");
		Cast<wall1>("wall1", "jump_backwards", "rest");
		Cast<wall2>("wall2", "jump_backwards", "rest");
		Cast<wall3>("wall3", "jump_backwards", "rest");
		Cast<wall4>("wall4", "jump_backwards", "rest");
		Cast<wall5>("wall5", "jump_backwards", "rest");
		Cast<wall6>("wall6", "jump_backwards", "rest");
		Cast<goalkeepers>("goalkeeper", "goalkeeper_get_ball_front", "goalkeeper_rest");
	}

	GameObject Add(string name, Vector3 position)
	{
		GameObject added = objects[name] = new GameObject(name);
		added.transform.position = position;
		return added;
	}

	static Texture Art(string name, int width, int height) { return new Texture { name = name, width = width, height = height }; }

	/// <summary>
	/// Both clips last one second, so a script that waits for a clip's length waits one second.
	/// </summary>
	void Cast<T>(string name, string clip, string rest) where T : Component, new()
	{
		GameObject actor = Add(name, new Vector3());
		actor.AddComponent<T>();
		Animation animation = actor.AddComponent<Animation>();
		animation.clips[clip] = new AnimationState { length = 1 };
		animation.clips[rest] = new AnimationState { length = 1 };
	}

	void Play(float seconds)
	{
		// Rounds to whole frames: wait 1.05 plays 63 frames, and anything under half a frame plays
		// none.
		for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
			Engine.Step(Frame);
	}

	// A touch that begins at one point and ends at the other four frames later.
	void Touch(float x1, float y1, float x2, float y2)
	{
		// Frame 0 is Began at the start, frames 1 to 3 are Moved at each quarter, and frame 4 is
		// Ended at the end: swipe 640 100 700 400 passes x 640, 655, 670, 685, 700 and y 100, 175,
		// 250, 325, 400.
		for (int frame = 0; frame <= 4; frame++)
		{
			TouchPhase phase = frame == 0 ? TouchPhase.Began : frame == 4 ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new[] { new Touch { position = new Vector2(x1 + (x2 - x1) * frame / 4, y1 + (y2 - y1) * frame / 4), phase = phase } };
			Engine.Step(Frame);
		}
	}

	public string Run(string command)
	{
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Words that are not numbers become 0, so commands that take a name still get an array.
		float[] number = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0).ToArray();
		// The words are joined back together, so a name with spaces such as Main Camera survives
		// the split.
		string name = string.Join(" ", word.Skip(1));
		switch (word[0])
		{
			case "wait":
				Play(number[0]);
				break;
			case "swipe":
				Touch(number[0], number[1], number[2], number[3]);
				break;
			case "tap":
				Touch(number[0], number[1], number[0], number[1]);
				break;
			case "hit":
				// After a frame, so that a new ball has started, as the physics engine reports it.
				Play(Frame);
				// Sends OnCollisionEnter with the named object straight to the ball, so HowBouncy
				// records that name; the frame after lets the game act on it.
				GameObject.Find("ball(Clone)").SendMessage("OnCollisionEnter", new Collision(objects[name]));
				Play(Frame);
				break;
			case "back":
				Input.keysDown.Add(KeyCode.Escape);
				Play(Frame);
				break;
			case "send":
				// send Main Camera cammove 10 gives Take(5 - 3) = Main Camera, message cammove and
				// argument 10; no frame is played.
				objects[string.Join(" ", word.Skip(1).Take(word.Length - 3))].SendMessage(word[word.Length - 2], number.Last());
				break;
			default:
				return "unknown command: " + command;
		}
		return Status();
	}

	public string Status()
	{
		GameObject ball = GameObject.Find("ball(Clone)");
		IEnumerable<string> inPlay = targets.Where(t => objects[t].activeSelf).Select(t => t + " " + objects[t].transform.position);
		// GUI.shown holds only what the last frame's OnGUI drew, since each step clears it first.
		return string.Format(CultureInfo.InvariantCulture, "t {0:F2} score {1} screen [{2}] targets [{3}] ball {4} camera {5}", Time.time, GameController.score,
			string.Join(", ", GUI.shown), string.Join(", ", inPlay), ball == null ? "none" : ball.transform.position.ToString(), objects["Main Camera"].transform.position);
	}

	public static void Main(string[] args)
	{
		if (args.Length < 3)
		{
			Console.WriteLine("usage: dotnet run --project example -- TimeAttackMode|TargetMode|RandomMode ON|OFF ON|OFF < example/round.txt");
			return;
		}
		// Vector ToString formats with the current culture, so this keeps decimal points in status
		// lines whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		FreeKick game = new FreeKick(args[0], args[1], args[2]);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Console.WriteLine(line + " | " + game.Run(line));
	}
}
