/*
 * On the result scene, Start computes this run's score from gm's statics. It then reads the
 * stage's stored top three from a text file under Application.dataPath, slots the new score in and
 * writes the top three back. Update advances the timer k from 1 and plays sounds in step with it.
 * OnGUI reveals the result labels one per second, then the high scores with this run's rank in
 * red, plus buttons to replay or move to the next stage through gm.stage_change.
 */
using System;
using System.IO;
using UnityEngine;

public class score : MonoBehaviour {
	private int now_score;//結果のスコア
	public int taimu_bonus = 50;//タイム計算が1秒何点つくか
	public int item_bonus = 1000;//１アイテムがどれくらいのスコアか
	public GUIStyle guistyle;
	public TextAsset scoreTextAsset;
	public string scoreData = string.Empty;//テキストデータを格納する？
	public TextAsset[] score_data_array = new TextAsset[0]; 
	private float sw;
	private float sh;
	private int[] score_rank = new int[4];//１、２、３位

	private int rank_i;
	private int sound_k = 1;
	public GameObject tun_sound;
	public GameObject ti_nn_sound;
	private float k=1;
	
	//Scoreデータは"、"で区切る
	void Start () {
		score_function();
		score_read();
	}
	// Update is called once per frame
	void Update () {
		sw = Screen.width;
		sh = Screen.height;
		k +=Time.deltaTime;
		// Trace from sound_k = 1: tun_sound plays as k passes 1, 2, 3 and 4, in step with each
		// label shown. Past 5 only the counter moves, and ti_nn_sound plays once past 6, when the
		// high scores appear.
		if(k > sound_k && sound_k < 5){
			Instantiate(tun_sound);
			sound_k ++;
		}
		if(k > sound_k && sound_k < 6){
			sound_k ++;
		}
		if(k > sound_k && sound_k < 7){
			Instantiate(ti_nn_sound);
			sound_k ++;
		}
	}
	void score_function(){//スコア計算
		gm.time =(float)Math.Round(gm.time,3,MidpointRounding.AwayFromZero);
		// For example, a time of 100.5 with taimu_bonus 50 gives 79.5*50 = 3975. Two items add
		// 2000, and one retry divides by 2, giving 2987 after integer division. Times over 180
		// seconds give no time bonus.
		int score_bonus = (int)((180-gm.time) * taimu_bonus);
		if (score_bonus <= 0){
			score_bonus = 0;	
		}
		int score_item = item_bonus * gm.item_k;
		Debug.Log (gm.time);
		now_score =(score_bonus +score_item)/(gm.ritorai +1);
	}
	void score_read(){//スコア受け取り

		scoreTextAsset = score_data_array[gm.stage_number];//stageNumberに合ったテキストデータを探して載せる
			FileInfo fi = new FileInfo (Application.dataPath + "/score/test"+gm.stage_number+".txt");
			StreamReader sr = fi.OpenText ();

			scoreData = sr.ReadLine ();
			sr.Close ();
			int scoreData_k = 0;
			// Each of the three entries is built digit by digit in base 10 until "、" or the end of
			// the line, and the separator is then skipped. For example, "500、300、100、" gives 500,
			// 300 and 100, and an empty field gives 0.
			for (int i = 0; i < 3;i++){
			int scoreData_k2 =0;
			while(scoreData.Length >scoreData_k && scoreData[scoreData_k]+string.Empty != "、"){
				Debug.Log ("  "+scoreData_k2);
				scoreData_k2 = scoreData_k2 *10;
				scoreData_k2 += int.Parse(string.Empty +scoreData[scoreData_k]);
				scoreData_k++;
			}
			scoreData_k++;
			Debug.Log (scoreData_k2);
			score_rank[i] = scoreData_k2;
		}
		score_rank[3] = now_score;
		rank_i=3;
		// The new score in slot 3 bubbles up while it is greater than or equal to the score above
		// it, so a tie ranks the new score higher. With 500, 300, 100 and a new 300, it passes 100
		// and the old 300, and rank_i ends at 1. A rank_i of 3 means it did not place and nothing
		// is drawn in red.
		while(rank_i > 0 &&score_rank[rank_i] >= score_rank[rank_i -1]){
			int score_swap = score_rank[rank_i];
			score_rank[rank_i] = score_rank[rank_i-1];
			score_rank[rank_i-1] = score_swap;
			rank_i--;
		}
		// The file is overwritten with the top three, each followed by "、", which is the format
		// the reading loop expects.
		StreamWriter sw = fi.CreateText();
		for(int i =0; i < 3; i ++){
			sw.Write(score_rank[i]+string.Empty);
			sw.Write("、");
		}

		sw.Flush();
		sw.Close();
	}

	void OnGUI(){
		guistyle.fontSize = (int)sw/10;
		guistyle.normal.textColor = Color.black;
		if(k >6){
			GUI.Label(new Rect(0,0,sw ,sh*1/4),"スコア"+now_score,guistyle);
				guistyle.fontSize = (int)sw/15;
				GUI.Label(new Rect(sw/4,sh/4,sw,sh/8),"ハイスコア",guistyle);
			for(int i =0; i < score_rank.Length-1;i++){
				if(i == rank_i){
					guistyle.normal.textColor = Color.red;
				}else{
					guistyle.normal.textColor = Color.black;
				}
				GUI.Label(new Rect(sw/4, sh/4+ sh*(i+1)/8 ,sw,sh/8),string.Empty +score_rank[i] , guistyle);
			}
			guistyle.normal.textColor = Color.black;
			if (GUI.Button (new Rect (sw * 0 / 2, sh * 3 / 4, sw/2, sh /4), "もう一度", guistyle)) {
			Application.LoadLevel("main");
			}
			if (GUI.Button (new Rect (sw * 1 / 2, sh * 3 / 4, sw/2, sh /4), "次のステージ", guistyle)) {//次のステージ
				gm.stage_change(+1);
				Application.LoadLevel("main");
			}
		}else{
		if(k > 1){
			GUI.Label(new Rect(0,0,sw/2 ,sh*1/4),"リザルト",guistyle);
		}
		guistyle.fontSize = (int)sw/15;
		if(k > 2){
			GUI.Label(new Rect(0,sh*1/4,sw/2,sh*1/6),"タイム" +gm.time,guistyle);
			
		}
		if(k > 3){
			GUI.Label(new Rect(0,sh*1/4+ sh*1/6,sw/2,sh*1/6),"リトライ数"+gm.ritorai,guistyle);
		}
		if(k > 4){
			GUI.Label(new Rect(0,sh*1/4+ sh*2/6,sw/2,sh*1/6),"得点アイテム数" +gm.item_k,guistyle);
		}
		}
	}
}
