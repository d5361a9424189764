/*
 * Moves the camera each frame in one of three modes chosen by gm.game_playing and the dead_foucas
 * flag. While play runs, holding the right mouse button pans toward mouse.mouse_pos by
 * camera_move_speed per frame. When play is stopped, it first glides to the point given to
 * dead_position_set and clears the flag there. It then glides to the point given to position_set,
 * and on arrival it reactivates the stored player and sets gm.game_playing back to true. The
 * player sends target_player, dead_position_set and position_set by SendMessage.
 */
using UnityEngine;
public class camera : MonoBehaviour {
	//カメラがプレイヤーに追いつくスピード
	public float camera_move_speed;
	private GameObject player;
	private Vector3 target_position;
	private float kyori;
	private bool dead_foucas;
	private Vector3 dead_position;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gm.game_playing){
			if(Input.GetMouseButton(1)){
				transform.position += (mouse.mouse_pos - new Vector3 (transform.position.x,transform.position.y,0)).normalized * camera_move_speed;
								
			}
		}else if(!dead_foucas){
			kyori = Vector3.Distance(transform.position,target_position);
			// The camera steps a fixed camera_move_speed toward the target. Once less than one
			// step remains, it snaps exactly onto the target, so it never passes it and the
			// respawn branch is reached.
			if(kyori >= camera_move_speed){
				//カメラの移動量を求める
				transform.position += (target_position-transform.position).normalized*camera_move_speed;
			}else{
				transform.position = target_position;
				//死亡演出終了
				//プレイヤーを動かせるように
				player.gameObject.SetActive(true);
				gm.game_playing = true;
				//ゲームプレイ再開
			}
		}else{
			kyori = Vector3.Distance(transform.position,dead_position);
			if(kyori >= camera_move_speed){
				//カメラの移動量を求める
				transform.position += (dead_position-transform.position).normalized*camera_move_speed;
			}else{
				transform.position = dead_position;
				dead_foucas = false;
			}
			
		}
	}
	private void target_player(GameObject pl){
		//playerの情報登録
		player = pl;
	}
	//カメラの目標位置
	private void position_set(Vector3 get_position){
		target_position = get_position;
		target_position.z = transform.position.z;
	}
	private void dead_position_set(Vector3 po){
		dead_foucas = true;
		po.z = transform.position.z;
		dead_position = po;
	}
}
