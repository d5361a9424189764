// The engine's part: builds the title, main and goal scenes on the Unity stand-in, starts at the
// title, runs frames and takes typed commands: mouse X Y, down B, up B, wait N, show.
using System;
using System.IO;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Passed whole to the hinto component. The countdown test expects the first entry on stage 0.
	/// </summary>
	static readonly string[] hints = {
		"ボールをドラッグしてゴールまで運ぼう",
		"◎を通ると、そこからやり直せる",
		"動くブロックのすきまを抜けよう",
		"波が通るとブロックが流れてくる",
		"回る棒に当たらないように進もう",
		"逆回りの棒に気をつけよう",
		"右クリックでカメラを動かせる",
	};

	public static void Main() {
		// Load looks the scene up in Engine.scenes, so Register has to run first or the lookup
		// throws.
		Register();
		Engine.Load("title");
		// The loop ends when ReadLine gives null at the end of input.
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Register() {
		// Each entry is a factory that Engine.Load calls at every load, so a scene always starts
		// from newly built objects.
		Engine.scenes["title"] = () => new[] { obj("title_text", 0, typeof(title_text)) };
		Engine.scenes["main"] = main;
		Engine.scenes["goal"] = () => {
			GameObject result = obj("score", 0, typeof(score));
			score s = result.GetComponent<score>();
			s.tun_sound = sound("tun_sound");
			s.ti_nn_sound = sound("ti_nn_sound");
			s.score_data_array = assets("score/test");
			return new[] { result };
		};
	}

	public static void Command(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
			// Pixels with y counted from the bottom, since GUI.Button flips y against
			// Screen.height. A missing or unparsable number throws.
			case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
			// The press is only latched here. Input.NextFrame applies it at the start of the next
			// frame.
			case "down": Input.Press(int.Parse(w[1])); break;
			case "up": Input.Release(int.Parse(w[1])); break;
			case "wait": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
			case "show":
				foreach (var d in GUI.drawn) Console.WriteLine(d.text + " " + d.rect);
				foreach (GameObject g in Engine.objects) if (g.activeSelf) Console.WriteLine(g.name + " " + g.transform.position);
				break;
			default: Console.WriteLine("commands: mouse X Y, down B, up B, wait N, show"); break;
		}
	}

	/// <summary>
	/// Only the five returned objects enter the scene, so only they get frames. The rest are
	/// templates reached through the components that hold them, such as map_cre's obj_array.
	/// Instantiate copies components field by field, so values set on a template here carry into
	/// every clone.
	/// </summary>
	static GameObject[] main() {
		GameObject bar = obj("bar", 1, typeof(kaiten), typeof(worning_obj));
		bar.GetComponent<kaiten>().angle_speed = 1;
		GameObject block = obj("block", 1, typeof(move_block), typeof(worning_obj));
		block.GetComponent<move_block>().move_speed = 0.05f;
		GameObject wave = obj("wave", 0, typeof(move_wave));
		wave.GetComponent<move_wave>().move_speed = 0.05f;
		wave.GetComponent<move_wave>().block_obj = block;
		GameObject checkpoint = obj("check", 1, typeof(check), typeof(your_name_null));
		checkpoint.GetComponent<check>().check_per = obj("check_per", 0);
		GameObject cam = obj("camera", 0, typeof(Camera), typeof(camera), typeof(mouse));
		cam.transform.position = new Vector3(0, 0, -10);
		cam.GetComponent<camera>().camera_move_speed = 0.2f;
		// Among the objects built here, only the ball has a Rigidbody2D, which Engine.Contacts
		// needs on at least one box of a pair.
		GameObject ball = obj("ball", 0.6f, typeof(player), typeof(your_name_null), typeof(Rigidbody2D));
		player p = ball.GetComponent<player>();
		p.player_move_speed = 0.1f;
		p.camera_pre = cam;
		p.par_obj = sound("dead_effect");
		p.check_point = checkpoint;
		GameObject finish = obj("goal", 1, typeof(goal), typeof(your_name_null));
		finish.GetComponent<goal>().goal_fin = obj("goal_fin", 0);
		GameObject pickup = obj("item", 1, typeof(item), typeof(your_name_null));
		pickup.GetComponent<item>().sound = sound("item_sound");
		GameObject parent = obj("kaiten_parent", 0, typeof(kaiten_parent), typeof(your_name_null));
		parent.GetComponent<kaiten_parent>().child_obj = bar;
		GameObject arms = obj("kaitenparent_new", 0, typeof(kaitenparent_new), typeof(your_name_null));
		arms.GetComponent<kaitenparent_new>().child_obj = bar;
		GameObject wall = obj("wall", 1, typeof(worning_obj), typeof(your_name_null));

		GameObject yaji = obj("yajirusi", 0, typeof(yajirusi));
		GameObject map = obj("map_cre", 0, typeof(map_cre));
		map_cre m = map.GetComponent<map_cre>();
		m.yaji = yaji;
		m.map_array = assets("map/text");
		// Both arrays hold 23 entries, built so that each symbol sits at its object's index. The
		// eight arrows give the block, 上下左右 the wave, 一 to 五 kaiten_parent and 回 the arms.
		m.moji_array = new[] { "■", "Ｐ", "Ｇ", "★", "◎", "→", "←", "↑", "↓", "↗", "↖", "↘", "↙", "上", "下", "左", "右", "一", "二", "三", "四", "五", "回" };
		m.obj_array = new[] { wall, ball, finish, pickup, checkpoint, block, block, block, block, block, block, block, block, wave, wave, wave, wave, parent, parent, parent, parent, parent, arms };
		GameObject manager = obj("gm", 0, typeof(gm));
		manager.GetComponent<gm>().pu_sound = sound("pu_sound");
		manager.GetComponent<gm>().pi_sound = sound("pi_sound");
		GameObject hint = obj("hinto", 0, typeof(hinto));
		hint.GetComponent<hinto>().hinto_array = hints;
		// The 0.2 box gives it the Collider2D fetched on the next line. As a trigger, any pair it
		// joins gets OnTriggerEnter2D instead of OnCollisionEnter2D.
		GameObject control = obj("control", 0.2f, typeof(con_con));
		control.GetComponent<Collider2D>().isTrigger = true;
		GameObject controller = obj("player_controller", 0, typeof(player_controller));
		controller.GetComponent<player_controller>().con_ob = control;
		return new[] { yaji, map, manager, hint, controller };
	}

	// One TextAsset a stage, read from the files that the build puts beside the program.
	static TextAsset[] assets(string path) {
		// Reads one file per stage up to gm.stage_number_max. For "map/text" these are
		// map/text0.txt upward under AppContext.BaseDirectory, and a missing file throws while the
		// scene is built.
		TextAsset[] a = new TextAsset[gm.stage_number_max];
		for (int i = 0; i < a.Length; i++) a[i] = new TextAsset(File.ReadAllText(AppContext.BaseDirectory + path + i + ".txt"));
		return a;
	}

	// Sounds and effects are plain objects that go after their time.
	static GameObject sound(string name) { return obj(name, 0, typeof(des_time)); }

	static GameObject obj(string name, float box, params Type[] parts) {
		GameObject g = new GameObject(name, parts);
		// box is the side of a square collider in world units, 1 being a full cell. Zero leaves no
		// collider, so the object joins no contacts.
		if (box > 0) g.AddComponent<Collider2D>().size = box;
		return g;
	}
}
