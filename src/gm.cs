/*
 * Holds game-wide state in static fields that the player, camera, map, hint and score scripts read
 * and write, and runs the start countdown, play timer and clear delay. Update counts start_time
 * down from 4, plays the countdown sounds and sets game_starting once it goes below zero. After
 * that it adds up play time until game_clear is set, then waits finish_time and loads the "goal"
 * scene. OnGUI draws the countdown or START, CLEAR, and the running time.
 */
using System;
using UnityEngine;

public class gm : MonoBehaviour {
	public static int stage_number;
	public static float time ;
	public static int item_k;
	public static int ritorai;
	public static bool game_playing = true;
	public static bool game_starting = true;
	public static bool game_clear = false;	
	public static int stage_number_max = 7;
	private float start_time = 4.0f;
	private float finish_time = 4.0f;
	public GUIStyle guistyle;
	public GUIStyle time_guistyle;
	private float sw;
	private float sh;
	public GameObject pu_sound;
	public GameObject pi_sound;
	private int pu_k = 4;
	// Use this for initialization
	void Start () {
		time = 0;
		item_k = 0;
		ritorai = 0;
		game_playing = true;
		game_starting = false;
		game_clear = false;
		start_time = 4.0f;
	}
	
	// Update is called once per frame
	void Update () {
		sw = Screen.width;
		sh = Screen.height;
		if (!game_clear){
			if(!game_starting){
				start_time -= Time.deltaTime;
				// With pu_k starting at 4, pu_sound plays as start_time drops below 4, 3 and 2,
				// taking pu_k to 1. Below 1 the first test fails and pi_sound plays once, leaving
				// pu_k at 0, so the countdown makes four sounds in all.
				if(pu_k > start_time && pu_k > 1){
					Instantiate(pu_sound);
					pu_k--;
				}
				if(pu_k > start_time && pu_k > 0){
					Instantiate(pi_sound);
					pu_k--;
				}
				if (start_time < 0){
					game_starting = true;
				}
			}else{
				//プレイ時間計ってる
				time += Time.deltaTime;
			}
		}else{
			//クリア演出終了で勝利画面に行かせる
			finish_time -= Time.deltaTime;
			if(finish_time < 0){
				//リザルトに行かせる
				Application.LoadLevel("goal");
			}
		}
	}
	/// <summary>
	/// Wraps the stage number into 0..stage_number_max-1. For example, 6+1 gives 7, and 7%7 is 0,
	/// while 0-1 gives -1, which is reset to 6.
	/// </summary>
	public static void stage_change(int a){
		stage_number += a;
		if(stage_number < 0){
			stage_number = stage_number_max-1;
		}
		stage_number %=stage_number_max;
	}
	void OnGUI(){
			if(!game_starting){
				if(start_time > 1){
					guistyle.fontSize = (int)sh;
					// Casting truncates, so 3, 2 and 1 are shown while start_time is above 1, and
					// START is shown in the last second.
					GUI.Label(new Rect(0,sh*1/5,sw*1/1,sh*4/5),string.Empty + (int)start_time,guistyle);
				
				}else{
					guistyle.fontSize = (int)sh;
					// The font size becomes the smaller of the screen height and one fifth of the
					// screen width.
					if(sh > sw/5){
						guistyle.fontSize = (int)sw/5;
					}
				GUI.Label(new Rect(0,sh*1/5,sw*1/1,sh*4/5),"START",guistyle);
				}
			}
			//クリア演出
			if(game_clear){
				guistyle.fontSize = (int)sh;
				if(sh > sw/5){
						guistyle.fontSize = (int)sw/5;
					}
				GUI.Label(new Rect(0,sh*1/5,sw*1/1,sh*4/5),"CLEAR",guistyle);
			}
			time_guistyle.fontSize = (int)sw /20;
			if(sw/20 > sh/10){
				time_guistyle.fontSize = (int)sh/10;
			}
			
			GUI.Label(new Rect(0,sh*1/5,sw*1/5,sh*1/10),"Time:" + (float)Math.Round(time,3,MidpointRounding.AwayFromZero),time_guistyle);
	}
}
