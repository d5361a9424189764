using UnityEngine;

public class player_controller : MonoBehaviour {
	public GameObject con_ob;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each left press spawns a control point at the pointer. con_con moves it and removes it
		// on release.
		if (Input.GetMouseButtonDown(0)){//クリックしたら
			GameObject new_con = Instantiate(con_ob) as GameObject;//制御点は生成物new_con
			new_con.transform.position = mouse.mouse_pos;//制御点はマウスの場所に生成
		}
	}
}
