/*
 * Moves a block in a straight line and loops it. your_name gives an arrow, and Start turns its
 * index into a direction with i%3-1 and i/3-1; for example, "→" at index 5 gives (1,0) and "↑" at
 * index 7 gives (0,1). Start moves the block back one cell and counts b steps along that direction
 * in stageData until "●" or "■". It then sets way_point b cells past the spawn cell. Update moves
 * move_speed per frame toward way_point and jumps back to start_point on arrival.
 */
using UnityEngine;

public class move_block : MonoBehaviour {
	public float move_speed;
	private int my_num;//map_cre.stageDataの配列番号
	private int x;//way用に直しモード
	private int y;//way用に直しモード
	private float kyori;
	private string[] way_array = new string[]{"↙","↓","↘","←","\u3000","→","↖","↑","↗"};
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
		// The step in the text is x - y*stage_width, because one world step up (y = 1) is one text
		// row earlier. b starts at 0, so the block's own cell is tested first.
		while(map_cre.stageData[my_num+(x-y* map_cre.stage_width)*b]+string.Empty != "●" && map_cre.stageData[my_num+(x-y* map_cre.stage_width)*b]+string.Empty != "■"){
			b ++;
		}
		way_point.x = transform.position.x+x*(b+1);//その道の停止ブロックまでの距離にx方向成分
		way_point.y = transform.position.y+y*(b+1);//その道の停止ブロックまでの距離にy方向成分
	}
	
	// Update is called once per frame
	void Update () {
		kyori = Vector3.Distance(transform.position,way_point);
		if(kyori >= move_speed){//目標地点に近づく
			transform.position += (way_point-new Vector3(transform.position.x,transform.position.y,0)).normalized * move_speed;
		}else{//次の地点に行くたびに最初に戻る
			transform.position = start_point;
		}
	}
	void your_name(string na){
		my_name = na;
	}
	void your_number(int num){
		my_num = num;
	}
}
