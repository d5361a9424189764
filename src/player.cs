/*
 * Start records the spawn point as the respawn point, instantiates camera_pre offset by the
 * player's position and registers itself with it. Update moves the player only while gm says the
 * game has started, is not cleared and is playing, and only while con_obj, the object last entered
 * by trigger, compares non-null. It then moves toward the mouse by player_move_speed per frame and
 * snaps on when closer. worning_collision handles a death and respawn, goal_collision sets
 * gm.game_clear, and check moves the respawn point.
 */
using UnityEngine;


public class player : MonoBehaviour {
	public float player_move_speed;
	private GameObject con_obj;
	private float kyori;
	private GameObject camera_obj;
	public GameObject camera_pre;
	public GameObject par_obj;
	private GameObject par;
	private Vector3  start_position = new Vector3(0,0,0);//Playerの最初の位置
	public GameObject check_point;
	public float chase_level = 2.0f;
	
	// Use this for initialization
	void Start () {
		start_position = transform.position;
		camera_obj = Instantiate(camera_pre)as GameObject;//cameraの生成物はcamera_obj
		camera_obj.transform.position += transform.position;//camera_objの位置をplayerに変える
		camera_obj.SendMessage("target_player",gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(gm.game_starting && !gm.game_clear && gm.game_playing){
			kyori = Vector3.Distance(transform.position,mouse.mouse_pos);//playerとマウスの位置
			if(con_obj != null){//制御点の時
				if (kyori >= player_move_speed){//kyoriがplayerの移動距離よりも大きかったら
					transform.position += (mouse.mouse_pos-new Vector3(transform.position.x,transform.position.y,0)).normalized * player_move_speed;
				}else{//playerの移動距離が制御点よりも小さくなったら、移動量は移動先まで移動させる。
					transform.position = mouse.mouse_pos;
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		con_obj = col.gameObject;//カーソルの位置の制御点は何か
	}
	void worning_collision(){
		gm.ritorai ++;
		par = Instantiate(par_obj)as GameObject;//生成した死亡演出のオブジェクトが
		par.transform.position = transform.position;//プレイヤーの場所に生成する。
		gm.game_playing = false;//ゲームプレイを停止させる。
		// dead_position_set must go before position_set: it sets the camera's dead_foucas flag, so
		// the camera first glides to the death spot and only then to the respawn point. On arrival
		// it reactivates this deactivated object and restarts play.
		camera_obj.SendMessage("dead_position_set",transform.position);
		transform.position = start_position;//プレイヤーの最初の位置に戻す。
		con_obj = null;//制御点を無くす
		camera_obj.SendMessage("position_set",start_position);//最初の位置を送る。
		gameObject.SetActive(false);
	}
	void goal_collision(){
		Debug.Log ("goal");
		//フラグonにして終了合図だす
		gm.game_clear = true;//ゲームクリア

	}
	void check(Vector3 ch_point){
		GameObject new_check = Instantiate(check_point) as GameObject;
		new_check.transform.position = start_position;
		// The checkpoint marker is placed at the old respawn point before start_position takes the
		// new checkpoint.
		start_position = ch_point;
	}
}
