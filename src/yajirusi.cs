using UnityEngine;

public class yajirusi : MonoBehaviour {
	
	private GameObject player;
	private GameObject goal;
	
	public int kaku;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Stays still until both targets arrive via player_set and goal_set.
		if(player!= null && goal != null){
			Vector3 a=player.transform.position-goal.transform.position;
			// Atan2(x, y) measures from the +y axis; a=(1,0) gives 90 degrees.
			float atan=Mathf.Atan2(a.x,a.y)*180/Mathf.PI;
			// That angle is clockwise and AngleAxis turns counterclockwise, so it is negated. kaku
			// adds a fixed degree offset.
			transform.rotation = Quaternion.AngleAxis(kaku-atan,Vector3.forward);
		}
	}
	//確定で受取る
	void player_set(GameObject ob) {
		player=ob;
		Debug.Log("player"+player.transform.position);
	}
	void goal_set(GameObject ob) {
		goal=ob;
		Debug.Log("goal"+goal.transform.position);
	}

}
