/*
 * Drives the scene through FreeKick.Run commands as a player would, and checks the results in
 * status lines, in statics such as GameController.score, and in the console output that each Start
 * captures afresh. Start rebuilds the scene after clearing the statics that a rebuild leaves
 * alone. Ready adds the countdown and the opening tap. Tests run one at a time because the engine,
 * the input and the game's flags are all static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scene as example/ builds it, one command at a time, as a player would.
public class FreeKickTests
{
	/// <summary>
	/// Sixty pixels right and 300 up on the screen, which GameController.rep is checked against
	/// below.
	/// </summary>
	const string Kick = "swipe 640 100 700 400";
	static readonly string[] targets = { "clok", "med_target", "small_target", "target", "plus_ten" };
	FreeKick game;
	StringWriter output;

	// A new run of the program: these statics are cleared only by a new process.
	void Start(string mode = "TimeAttackMode", string music = "ON", string sound = "ON")
	{
		// Engine.Reset clears the scene, time and PlayerPrefs but not these statics, so without
		// this a test would inherit the previous one's values.
		Constants.SHOULD_SKIP = false;
		HowBouncy.isplusten = HowBouncy.istarget = HowBouncy.isclok = HowBouncy.large = HowBouncy.med = HowBouncy.small = HowBouncy.miss = false;
		// A fresh writer for each run, so Count sees only what this run printed.
		Console.SetOut(output = new StringWriter());
		game = new FreeKick(mode, music, sound);
	}

	// Past the countdown, with the opening touch spent.
	void Ready(string mode = "TimeAttackMode")
	{
		Start(mode);
		Run("wait 3", "tap 640 400", "wait 4");
	}

	string Run(params string[] commands)
	{
		string status = null;
		foreach (string command in commands)
			status = game.Run(command);
		return status;
	}

	int Count(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }
	GameObject Ball() { return GameObject.Find("ball(Clone)"); }
	Vector3 Camera() { return game.objects["Main Camera"].transform.position; }

	[Fact]
	public void The_round_starts_with_the_ball_and_a_whistled_countdown()
	{
		Start();
		Assert.Contains("ball (-15.4, 0.4, 35.4)", Run("wait 1.05"));
		foreach (string shown in new[] { "count3", "count2", "count1", "go" })
			Assert.Contains("screen [" + shown + "]", Run("wait 1"));
		Assert.Contains("screen [Score 0]", Run("wait 1"));
		Assert.Equal(new[] { 1, 3, 1 }, new[] { Count("sounds crowd"), Count("sounds short_whistle"), Count("sounds long_whistle") });
		Assert.False(GameObject.Find("BgMusic").audio.mute);

		// A second run within the same test: with both settings OFF, the music is muted and
		// nothing is heard.
		Start("TimeAttackMode", "OFF", "OFF");
		Run("wait 7");
		Assert.True(GameObject.Find("BgMusic").audio.mute);
		Assert.Equal(0, Count("sounds"));
	}

	[Fact]
	public void Each_mode_places_its_targets_for_every_ball()
	{
		foreach (string mode in new[] { "TimeAttackMode", "TargetMode", "RandomMode" })
		{
			Start(mode);
			Vector3 before = game.objects["plus_ten"].transform.position;
			// Checked at the first ball and again at the next one, after the goalkeeper ends the
			// first.
			foreach (string command in new[] { "wait 1.1", "hit goalkeeper" })
			{
				Run(command);
				string[] shown = targets.Where(t => game.objects[t].activeSelf).ToArray();
				if (mode == "TargetMode")
				{
					Assert.Equal(new[] { "med_target", "small_target", "target" }, shown);
					continue;
				}
				Vector3 at = game.objects[Assert.Single(shown)].transform.position;
				Assert.Contains(shown[0], mode == "RandomMode" ? new[] { "plus_ten" } : new[] { "clok", "small_target", "med_target" });
				Assert.InRange(at.x, -4.35f, 5f);
				Assert.InRange(at.y, 1.4f, 2.8f);
				Assert.Equal(54.5f, at.z);
				Assert.True(mode != "RandomMode" || !at.Equals(before));
				before = at;
			}
		}
	}

	[Fact]
	public void A_swipe_up_kicks_the_ball_after_the_run_up()
	{
		Ready();
		Run(Kick);
		Assert.Equal(1, PlayerPrefs.GetInt("time_attack_mode"));
		Assert.Equal(new Vector2(60, 300), GameController.rep);
		Assert.Equal(1, Count("players plays saque_esquina"));
		Assert.Equal(0, Count("wall1 plays"));
		GameObject ball = Ball();
		Run("wait 1");
		Assert.Equal(0, Count("playertackle plays"));
		Run("wait 0.2");
		Assert.Equal(1, Count("playertackle plays turn"));
		Assert.Equal(1, Count("wall6 plays jump_backwards"));
		// About 1.2 s after the swipe the ball is past z 40; the next check shows it still
		// spinning.
		Assert.True(ball.transform.position.z > 40);
		Quaternion turned = ball.transform.rotation;
		Run("wait 0.1");
		Assert.False(turned.Equals(ball.transform.rotation));
		Assert.True(Camera().x < -16 && Camera().z > 28);
	}

	[Fact]
	public void In_the_editor_the_mouse_swipes()
	{
		Ready();
		Application.isEditor = true;
		// The mouse goes down at (120, 0) for one frame and comes up at (40, 30) the next, each
		// cleared by Step, and that drag counts as a kick.
		foreach (HashSet<int> buttons in new[] { Input.buttonsDown, Input.buttonsUp })
		{
			buttons.Add(0);
			Input.mousePosition = buttons == Input.buttonsDown ? new Vector3(120, 0, 0) : new Vector3(40, 30, 0);
			Engine.Step(1f / 60);
		}
		Assert.Equal(1, Count("players plays saque_esquina"));
	}

	[Fact]
	public void Opening_short_downward_and_second_swipes_kick_nothing()
	{
		Start();
		Run("wait 3", Kick);
		Assert.True(Constants.SHOULD_SKIP);
		// A swipe that is too short (10 right, 50 up) and one that goes downward (300 down) both
		// kick nothing.
		Run("wait 4", "swipe 640 100 650 150", "swipe 640 400 700 100");
		Assert.Equal(0, Count("players plays"));
		Assert.Equal(0, PlayerPrefs.GetInt("time_attack_mode"));
		// Two kicks in a row give one run-up, because the second lands while the first ball is in
		// play.
		Run(Kick, Kick);
		Assert.Equal(1, Count("players plays saque_esquina"));
	}

	[Fact]
	public void A_hit_scores_and_the_next_ball_waits_at_a_spawn_point()
	{
		Ready();
		foreach (string spawn in new[] { "spawn1", "spawn2", "spawn3" })
			game.objects[spawn].transform.rotation = Quaternion.Euler(0, 30, 0);
		string status = Run(Kick, "wait 1.5", "hit med_target");
		Assert.Equal(500, GameController.score);
		Assert.Equal(30, game.objects["Main Camera"].transform.rotation.eulerAngles.y, 3);
		Assert.Contains("screen [replay_btn, Score 500]", status);
		Vector3 ball = Ball().transform.position;
		Assert.Contains(ball, new[] { "spawn1", "spawn2", "spawn3" }.Select(s => game.objects[s].transform.position));
		Assert.Equal(ball.x, Camera().x);
		// The camera waits 7.5 behind the new ball, at the same x.
		Assert.Equal(ball.z - 7.5f, Camera().z, 3);
	}

	[Fact]
	public void Each_target_scores_its_points_and_a_miss_nothing()
	{
		Start("TargetMode");
		Run("wait 1.1");
		foreach (var (hit, points) in new[] { ("plus_ten", 10), ("target", 100), ("med_target", 500), ("small_target", 1000), ("clok", 0), ("wall1", 0) })
		{
			int score = GameController.score;
			GameObject ball = Ball();
			Run("hit " + hit);
			Assert.Equal(score + points, GameController.score);
			Assert.NotSame(ball, Ball());
		}
	}

	[Fact]
	public void A_replay_kicks_again_from_the_same_spot_and_scores_nothing()
	{
		Ready("TargetMode");
		Run(Kick, "wait 1.5");
		Vector3 kicked = Ball().rigidbody.velocity;
		Run("hit med_target");
		// Tap y is counted from the bottom: Pressed turns 125 into GUI y 800 - 125 = 675 before
		// applying the matrix.
		Assert.Contains("replay_large", Run("tap 1200 125"));
		string status = Run("tap 640 300");
		Assert.True(ModeController.isGamePaused);
		Assert.Contains("screen [replay_small, Score 500] targets []", status);
		Assert.Equal(GameController.ball_loc, Ball().transform.position);
		Run("wait 3.5");
		Assert.Equal(kicked.ToString(), Ball().rigidbody.velocity.ToString());
		Assert.True(Ball().transform.position.z > 40);
		Assert.True(Camera().y > 5);
		// The replayed hit brings back the three targets where they started and adds nothing to
		// the 500.
		Assert.Contains("targets [med_target (-2.0, 2.1, 54.5), small_target (0.0, 2.1, 54.5), target (2.0, 2.1, 54.5)]", Run("hit med_target"));
		Assert.Equal(500, GameController.score);
		Assert.False(ModeController.isGamePaused);

		// Left by the back key with the replay panel open or the replay running, a new game starts clean.
		foreach (string left in new[] { "tap 1200 125", "tap 640 300" })
		{
			Ready("TargetMode");
			// The new game scores 500 for med_target, so the score restarts from 0, and the replay
			// panel is not shown.
			Run(Kick, "wait 1.5", "hit med_target", "tap 1200 125", left, "back");
			Ready("TargetMode");
			Assert.DoesNotContain("replay_large", Run("hit med_target"));
			Assert.Equal(500, GameController.score);
		}
	}

	[Fact]
	public void Once_the_round_is_over_no_kick_and_no_replay_button()
	{
		Ready();
		// Two balls end the time attack round here; a kick after Game Over adds no run-up, so the
		// count stays at 2.
		string status = Run(Kick, "wait 1.5", "hit goalkeeper", Kick, "wait 1.5", "hit med_target");
		Assert.Contains("screen [Game Over]", status);
		Run(Kick);
		Assert.Equal(2, Count("players plays saque_esquina"));
	}

	[Fact]
	public void The_back_key_loads_the_main_menu()
	{
		Start();
		Run("back");
		Assert.Equal(1, Count("LoadLevel Main Menu"));
	}

	[Fact]
	public void Each_character_plays_its_clip_once_then_rests()
	{
		Ready();
		// Six seconds after the kick and again after the goalkeeper hit let every coroutine
		// finish, so each clip is counted exactly once.
		Run(Kick, "wait 6", "hit goalkeeper", "wait 6");
		var casts = new Dictionary<string, string> {
			["saque_esquina backwards"] = "players players2 player3 player4",
			["turn rest"] = "playertackle playertackle2 playertackle3",
			["jump_backwards rest"] = "wall1 wall2 wall3 wall4 wall5 wall6",
			["goalkeeper_get_ball_front goalkeeper_rest"] = "goalkeeper" };
		foreach (var cast in casts)
			foreach (string actor in cast.Value.Split(' '))
				foreach (string clip in cast.Key.Split(' '))
					Assert.Equal(1, Count(actor + " plays " + clip));
	}

	[Fact]
	public void Cammove_takes_the_camera_to_x_at_z_45_in_two_seconds()
	{
		Start();
		Run("send Main Camera cammove 10", "wait 1");
		// Halfway through, -15.446 + (10 + 15.446) / 2 is about -2.72; after two seconds the
		// camera is at x 10 and z 45 with its height kept.
		Assert.InRange(Camera().x, -3, -2.5f);
		Run("wait 1");
		Assert.Equal(new Vector3(10, 2.860605f, 45), Camera());
	}
}
