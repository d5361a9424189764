/*
 * Drives the example's scenes through Program.Command just as typed input would, then checks gm's
 * statics, the objects in Engine.objects and the labels GUI recorded in the last frame. The
 * constructor resets the statics the tests rely on and loads the title, since nothing else clears
 * them between tests. Pointer pixels map to world cells through Camera.ScreenToWorldPoint, 10
 * units over 600 pixels around (400, 300), so with the camera at (3, -2) pixel x 460 is world x 4.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes with typed commands. With the camera on the ball at (3,-2),
// pixel (400,300) is the ball and 60 pixels make one cell.
public class GameTests {
	public GameTests() {
		Program.Register();
		// Each test gets a fresh temp folder holding copies of the score files, and
		// Application.dataPath points there, so the scores the tests write land in that folder.
		string dir = Path.Combine(Path.GetTempPath(), "korokoro-" + Guid.NewGuid());
		Directory.CreateDirectory(dir + "/score");
		foreach (string f in Directory.GetFiles(AppContext.BaseDirectory + "score"))
			File.Copy(f, dir + "/score/" + Path.GetFileName(f));
		Application.dataPath = dir;
		gm.stage_number = 0;
		Engine.Load("title");
		// Input keeps button state in statics. The two releases, applied by the one frame, clear
		// any button an earlier test left down, and (0, 0) keeps the pointer off every button.
		Do("up 0", "up 1", "mouse 0 0", "wait 1");
	}

	static void Do(params string[] lines) { foreach (string line in lines) Program.Command(line); }
	/// <summary>
	/// The press shows in the first frame and the release in the second, which is the frame where
	/// GUI.Button reports the click.
	/// </summary>
	static void Click(int x, int y) { Do($"mouse {x} {y}", "down 0", "wait 1", "up 0", "wait 1"); }
	static void Load(int stage) { gm.stage_number = stage; Engine.Load("main"); }
	// Past the countdown, with the left button held on the ball.
	static void Grab(int stage) { Load(stage); Do("wait 241", "mouse 400 300", "wait 1", "down 0", "wait 1"); }
	static GameObject[] All(string name) { return Engine.objects.Where(g => g.name == name).ToArray(); }
	static Vector3 At(string name) { return All(name).Single().transform.position; }
	static bool Drawn(string text) { return GUI.drawn.Any(d => d.text == text); }
	static string ScoreFile(int stage) { return File.ReadAllText(Application.dataPath + "/score/test" + stage + ".txt"); }
	static void Near(float x, float y, Vector3 p) {
		Assert.True(Math.Abs(p.x - x) < 0.06f && Math.Abs(p.y - y) < 0.06f, $"expected ({x}, {y}), got {p}");
	}

	[Fact]
	public void Title_arrows_change_the_stage_and_the_button_starts_it() {
		// Button rects count y from the top, so pointer y 75 is y 525 of the 600-pixel screen,
		// near the bottom edge.
		Click(700, 75);
		// Drawn sees only the last frame's labels, so one more frame draws them for the new stage.
		Do("wait 1");
		Assert.Equal(1, gm.stage_number);
		Assert.True(Drawn("ステージ2に挑戦"));
		Click(400, 225);
		Assert.Equal("main", Engine.scene);
		Assert.Single(All("check(Clone)"));
	}

	[Fact]
	public void Stage_change_wraps_both_ways() {
		gm.stage_number = 6;
		gm.stage_change(+1);
		Assert.Equal(0, gm.stage_number);
		gm.stage_change(-1);
		Assert.Equal(6, gm.stage_number);
	}

	[Fact]
	public void Stage_map_becomes_objects_at_their_cells() {
		Load(0);
		Assert.Equal(20, All("wall(Clone)").Length);
		Near(2, -2, All("wall(Clone)")[9].transform.position);
		Near(3, -2, At("ball(Clone)"));
		Near(6, -2, At("item(Clone)"));
		Near(9, -2, At("goal(Clone)"));
	}

	[Fact]
	public void Countdown_shows_the_hint_then_starts_the_clock() {
		Load(0);
		Do("wait 1");
		Assert.True(Drawn("3"));
		Assert.True(Drawn("ボールをドラッグしてゴールまで運ぼう"));
		Assert.Single(All("pu_sound(Clone)"));
		Do("wait 181");
		Assert.True(Drawn("START"));
		Assert.Equal(2, All("pu_sound(Clone)").Length);
		Assert.Single(All("pi_sound(Clone)"));
		Do("wait 119");
		Assert.True(gm.game_starting);
		Assert.False(Drawn("ボールをドラッグしてゴールまで運ぼう"));
		Assert.True(Drawn("Time:1"));
	}

	[Fact]
	public void Ball_follows_the_held_pointer_and_stops_on_release() {
		Grab(0);
		// Pointer x 460 is one cell right of the ball. After 5 frames the ball is only part of the
		// way there, and after 25 it has arrived.
		Do("mouse 460 300", "wait 5");
		Assert.InRange(At("ball(Clone)").x, 3.2f, 3.8f);
		Do("wait 20");
		Near(4, -2, At("ball(Clone)"));
		Do("up 0", "wait 1", "mouse 520 300", "wait 20");
		Near(4, -2, At("ball(Clone)"));
	}

	[Fact]
	public void Right_button_pans_the_camera_toward_the_pointer() {
		Load(0);
		// Pointer x 700 is five cells right of centre. After 10 held frames the camera ends at x
		// 5, and the 10 frames after the release leave it there.
		Do("mouse 700 300", "wait 2", "down 1", "wait 10", "up 1", "wait 10");
		Near(5, -2, At("camera(Clone)"));
	}

	[Fact]
	public void Touching_a_wall_counts_a_retry_and_replays_from_the_start() {
		Grab(0);
		// The pointer moves about 1.7 cells up. Boxes of 0.6 and 1 overlap once their centres are
		// under 0.8 apart, so a wall at y = -1 is met as soon as the ball passes y = -1.8.
		Do("mouse 400 400", "wait 3");
		Assert.Equal(1, gm.ritorai);
		Assert.False(gm.game_playing);
		Assert.False(All("ball(Clone)")[0].activeSelf);
		Vector3 spot = At("dead_effect(Clone)");
		Assert.InRange(spot.y, -1.8f, -1.6f);
		Do("wait 1");
		Assert.True(At("camera(Clone)").y > -2);
		Do("wait 20");
		Assert.True(gm.game_playing);
		Assert.True(All("ball(Clone)")[0].activeSelf);
		Near(3, -2, At("ball(Clone)"));
		Near(3, -2, At("camera(Clone)"));
		Do("up 0", "wait 1");
	}

	[Fact]
	public void Checkpoint_moves_the_respawn_point_and_leaves_one_at_the_old() {
		Grab(1);
		// Pointer x 580 is three cells right, at x 6, and y 400 later pulls the pointer upward.
		Do("mouse 580 300", "wait 35");
		Near(3, -2, At("check(Clone)"));
		Near(6, -2, At("check_per(Clone)"));
		Do("mouse 580 400", "wait 10");
		Assert.Equal(1, gm.ritorai);
		Near(6, -2, At("ball(Clone)"));
		Do("up 0", "wait 1");
	}

	[Fact]
	public void Item_counts_one_and_goes() {
		Grab(0);
		Do("mouse 580 300", "wait 40", "up 0", "wait 1");
		Assert.Equal(1, gm.item_k);
		Assert.Empty(All("item(Clone)"));
		Assert.Single(All("item_sound(Clone)"));
	}

	[Fact]
	public void Goal_shows_clear_then_the_result_scene_after_four_seconds() {
		Grab(0);
		Do("mouse 760 300", "wait 60", "up 0", "wait 1");
		Assert.True(gm.game_clear);
		Assert.True(Drawn("CLEAR"));
		Assert.Single(All("goal_fin(Clone)"));
		Do("wait 170");
		Assert.Equal("main", Engine.scene);
		// With Time.deltaTime fixed at 1/60, four seconds are 240 frames. Whichever of the 60
		// approach frames meets the goal, that mark comes after frame 231 and by frame 311.
		Do("wait 80");
		Assert.Equal("goal", Engine.scene);
	}

	[Fact]
	public void Moving_block_slides_to_its_stopper_and_starts_over() {
		Load(2);
		float low = 0, high = -9;
		for (int i = 0; i < 120; i++) {
			Do("wait 1");
			low = Math.Min(low, At("block(Clone)").y);
			high = Math.Max(high, At("block(Clone)").y);
		}
		Assert.InRange(low, -4.01f, -3.9f);
		Assert.Equal(-1, high, 3);
	}

	[Fact]
	public void Diagonal_block_stops_at_a_wall() {
		Load(6);
		float top = -9;
		for (int i = 0; i < 150; i++) {
			Do("wait 1");
			top = Math.Max(top, All("block(Clone)")[1].transform.position.y);
		}
		Assert.InRange(top, -1.1f, -1f);
	}

	[Fact]
	public void Wave_spawns_blocks_at_its_digit_cells() {
		Load(3);
		Do("wait 2");
		Near(3.05f, -3, At("block(Clone)"));
		Do("wait 40");
		GameObject[] blocks = All("block(Clone)");
		Assert.Equal(2, blocks.Length);
		Assert.Equal(-4, blocks[1].transform.position.y);
		Assert.InRange(blocks[1].transform.position.x, 4f, 4.2f);
	}

	[Fact]
	public void Kaiten_parent_spawns_its_numeral_of_bars_that_orbit() {
		Load(4);
		Do("wait 1");
		Assert.Equal(2, All("bar(Clone)").Length);
		Do("wait 90");
		Near(6, -3, All("bar(Clone)")[0].transform.position);
		Near(6, -2, All("bar(Clone)")[1].transform.position);
	}

	[Fact]
	public void Kaitenparent_new_arms_end_at_their_markers_and_r_reverses() {
		Load(5);
		// child_obj on the clone is the bar template that Program.main set up, because Instantiate
		// copies fields shallowly. Bars cloned from it afterwards therefore turn 2 degrees a step.
		All("kaitenparent_new(Clone)")[0].GetComponent<kaitenparent_new>().child_obj.GetComponent<kaiten>().angle_speed = 2;
		Do("wait 2");
		// Radius and angle in degrees of each bar after one step of 2 degrees around 回 at (6,-4).
		var bars = All("bar(Clone)").Select(b => {
			Vector3 d = b.transform.position - new Vector3(6, -4, 0);
			return (Math.Round(d.magnitude, 2), Math.Round(Math.Atan2(d.y, d.x) * 180 / Math.PI));
		}).OrderBy(b => b.Item2).ToArray();
		Assert.Equal(new[] { (1.0, -88.0), (1.0, -2.0), (2.0, 2.0), (1.0, 92.0) }, bars);
	}

	[Fact]
	public void Arrow_turns_with_the_ball_and_the_goal() {
		// At rest the arrow points down, at the goal two cells below the ball. Two cells right of
		// that, the goal lies down and left: a turn of 45 degrees clockwise.
		Grab(1);
		// AngleAxis of 0 degrees gives w = cos 0 = 1, which is the unturned arrow.
		Assert.Equal(1, All("yajirusi")[0].transform.rotation.w, 3);
		Do("mouse 520 300", "wait 25", "up 0", "wait 1");
		// Pointer x 520 leaves the ball at (5, -2) with the goal at (3, -4). AngleAxis(-45,
		// forward) then gives z = sin(-22.5°) = -sin(π/8).
		Assert.Equal(-Math.Sin(Math.PI / 8), All("yajirusi")[0].transform.rotation.z, 3);
	}

	[Fact]
	public void Result_scores_the_run_keeps_the_top_three_and_goes_on() {
		gm.stage_number = 1;
		gm.time = 60.5f;
		gm.item_k = 2;
		gm.ritorai = 1;
		Engine.Load("goal");
		Do("wait 1");
		Assert.True(Drawn("リザルト"));
		Assert.Single(All("tun_sound(Clone)"));
		Do("wait 360");
		Assert.True(Drawn("スコア3987"));
		Assert.Equal("3987", GUI.drawn.Single(d => d.color.Equals(Color.red)).text);
		Assert.Equal("3987、0、0、", ScoreFile(1));
		// At the same bottom row, x 200 replays the same stage and x 600 below starts the next
		// one.
		Click(200, 75);
		Assert.Equal(("main", 1), (Engine.scene, gm.stage_number));
		Engine.Load("goal");
		Do("wait 361");
		Click(600, 75);
		Assert.Equal(("main", 2), (Engine.scene, gm.stage_number));
	}

	[Fact]
	public void Ranking_puts_a_tie_above_and_drops_a_score_outside_the_top_three() {
		gm.time = 60.5f;
		gm.item_k = 2;
		gm.ritorai = 1;
		File.WriteAllText(Application.dataPath + "/score/test0.txt", "5000、3987、100、");
		Engine.Load("goal");
		Do("wait 361");
		Assert.Equal("5000、3987、3987、", ScoreFile(0));
		// The new 3987 ranks above the equal one, so the red entry sits in the second-place row.
		Assert.Equal(300, GUI.drawn.Single(d => d.color.Equals(Color.red)).rect.y);
		File.WriteAllText(Application.dataPath + "/score/test0.txt", "9000、8000、7000、");
		Engine.Load("goal");
		Do("wait 361");
		Assert.Equal("9000、8000、7000、", ScoreFile(0));
		// A score under all three leaves the file as it was and draws nothing in red.
		Assert.DoesNotContain(GUI.drawn, d => d.color.Equals(Color.red));
	}
}
