/*
 * In Awake, takes the TextAsset for gm.stage_number, copies its text into the static stageData and
 * builds the stage from it. Each character advances x, "Ｅ" or "Ｃ" moves one row down and resets x,
 * and "〆" ends the walk. A character equal to moji_array[n] with a non-null obj_array[n]
 * instantiates that prefab at (x, y) plus the prefab's own offset. The new object gets your_name
 * (the character) and your_number (its index), and "Ｐ" and "Ｇ" objects are also handed to yaji.
 * Spawned objects run Start after this loop, so stageData and stage_width are ready for them.
 */
using UnityEngine;

public class map_cre : MonoBehaviour {
	public static string stageData = string.Empty;//テキストデータを格納する？
	public string filePath = "map/text";
	public string[] moji_array = new string[]{string.Empty};
	public GameObject[] obj_array = new GameObject[0];
	public TextAsset stageTextAsset;
	public TextAsset[] map_array = new TextAsset[0]; 
	private char pattern;//置くかどうか
	private int x; //横
	private int y;//縦
	public static int stage_width;
	public GameObject yaji;//Player設定用のオブジェクト
	void Awake () {
		stageTextAsset = map_array[gm.stage_number];//stageNumberに合ったテキストデータを探して載せる
		ReadTextData();
		map_ins();
	}
		void Start () {
	
	}
	// Update is called once per frame
	
	void Update () {
	
	}
	 void ReadTextData (){//ステージデータ読み込み


	stageData = stageTextAsset.text;//テキストのステージデータ
	}
	
	private void map_ins(){
		for(int i =0 ; i < stageData.Length && stageData[i] + string.Empty != "〆";i++){//テキストデータをみていく
			// x is incremented before the row check, so each row's first cell lands at x = 1 and
			// the row character itself at x = 0.
			x ++;//xの位置

			if(stageData[i] + string.Empty == "Ｃ"){
				// Sets the row stride used by other scripts to index the text. For example, "Ｃ" at
				// index 9 gives a stride of 11, and a later "Ｃ" overwrites it.
				stage_width = i + 2;
			}
			if(stageData[i] + string.Empty == "Ｅ" || stageData[i] + string.Empty == "Ｃ"){//コンマと改行文字(改行文字はいらなくなった)を見た時に
				y --;//yをひとつ下に送る
				x = 0;//xを０にする
			}
			for(int n = 0 ; n < moji_array.Length;n++){//画像数の数だけ回す
			if(stageData[i] + string.Empty == moji_array[n] && obj_array[n] != null){
				//テキストデータから該当する文字を探す。該当するオブジェクトが画像数の中にあれば生成
				GameObject a = Instantiate(obj_array[n])as GameObject;//生成物はa
				a.transform.position = new Vector3(x,y,0)+a.transform.position;//aの中の座標を移動
				a.SendMessage("your_name",stageData[i] + string.Empty);//生成物に名前を送る
				a.SendMessage("your_number",i);//生成物に番号を送る
				if(stageData[i] + string.Empty == "Ｐ"){
					//プレイヤーの時はplayerになのでplayerを送る
					yaji.SendMessage("player_set",a);

				}
				if(stageData[i] + string.Empty == "Ｇ"){
					//ゴールの時はgoalを送る
					yaji.SendMessage("goal_set",a);
				}
			}
			}
		}
	}
}
