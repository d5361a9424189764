/*
 * Uses the same direction decoding, step-back and stop scan as move_block, but takes word
 * characters for the straight directions and arrows for the diagonals. While it travels, it also
 * releases blocks written as digits near its cell. Whenever its distance from start_point reaches
 * num_k, it searches the 5x5 text area around my_num for the digit num_array[num_k]. It spawns
 * block_obj at each match and sends it the arrow for its own direction and the match's text index.
 */
using UnityEngine;

public class move_wave : MonoBehaviour {
	public float move_speed;
	public int my_num;//map_cre.stageDataの配列番号
	private int x;//way用に直しモード
	private int y;//way用に直しモード
	private float kyori;
	private float move_kyori;
	private int num_k;
	public GameObject block_obj;
	private GameObject[] ob_array = new GameObject[5];
	private string[] num_array = new string[]{"０","１","２","３","４","５","６","７","８","９"};
	private string[] way_array = new string[]{"↙","下","↘","左","\u3000","右","↖","上","↗"};
	private string[] child_way_array = new string[]{"↙","↓","↘","←","\u3000","→","↖","↑","↗"};
	private string my_name=" ";
	private Vector3  start_point = new Vector3(0,0,0);//ブロックの最初の位置
	private Vector3  way_point = new Vector3(0,0,0);//進む場所
	// Use this for initialization
	void Start () {
		start_point = transform.position;//スタート地点
		//wayでつけれた名前から座標を座標に変更
		for(int i =0; i < way_array.Length;i++){
			//もし自分の名前が配列の中にあったら
			if(my_name == way_array[i]){
				x = i%3-1;
				y = i/3-1;
				start_point += new Vector3(-x,-y,0);//スタートの位置を元の場所に
				transform.position = start_point;//元の場所に動かした位置が生成地点になる
			}
		}
		//停止ブロックまでの距離をbで図る。
		int b = 0;
		while(map_cre.stageData[my_num+(x-y* map_cre.stage_width)*b]+string.Empty != "●" && map_cre.stageData[my_num+(x-y* map_cre.stage_width)*b]+string.Empty != "■"){
			b ++;
		}
		way_point.x = transform.position.x+x*(b+1);//その道の停止ブロックまでの距離にx方向成分
		way_point.y = transform.position.y+y*(b+1);//その道の停止ブロックまでの距離にy方向成分
	}
	
	// Update is called once per frame
	void Update () {
		kyori = Vector3.Distance(transform.position,way_point);
		move_kyori = Vector3.Distance(transform.position,start_point);
		if(kyori >= move_speed){//目標地点に近づく
			transform.position += (way_point-new Vector3(transform.position.x,transform.position.y,0)).normalized * move_speed;
		}else{//次の地点に行くたびに最初に戻る
			transform.position = start_point;
		}
		// move_kyori is measured before this frame's move, and num_k grows by at most one per
		// frame. num_k is not reset when the block jumps back, so each digit from "０" to "９" is
		// released only once. For example, "０" fires on the first frame and "２" fires once the
		// block is 2 units from its start.
		if(num_k < num_array.Length && move_kyori >= num_k){
			//map_cre.stageDataの中の目標数値に適いた場所にオブジェクトを生成させ名前を送り、次の目標数値にする
			for(int i =-2 ; i <=2; i++){
				for(int n=-2; n <=2; n++){
					if(map_cre.stageData[my_num+(i+n*map_cre.stage_width)]+string.Empty == num_array[num_k]){
						GameObject a = Instantiate(block_obj)as GameObject;//生成物はa
						// start_point is one cell behind the spawn cell, so adding (x, y) returns
						// to that cell. Column offset i adds to world x, and row offset n
						// subtracts from world y, because later text rows lie lower.
						a.transform.position = start_point+ new Vector3(i+x,-n+y,0);
						for(int m =0; m < way_array.Length;m++){
							if(my_name == way_array[m]){
								// The child gets the arrow at the same index in the arrow-only
								// table, so it moves in the same direction as this block.
								a.SendMessage("your_name",child_way_array[m]);
							}
						}
						a.SendMessage("your_number",my_num+(i+n*map_cre.stage_width));//生成物に番号を送る
					}
				}
			}
			num_k ++;
		}
	}
	void your_name(string na){
		my_name = na;
	}
	void your_number(int num){
		Debug.Log (num);
		my_num = num;
		Debug.Log (my_num);
	}
}
