using UnityEngine;

public class goal : MonoBehaviour {

	public GameObject goal_fin;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Whatever touches the goal receives "goal_collision". The goal then replaces itself with
	/// goal_fin.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		col.gameObject.SendMessage("goal_collision");
		GameObject new_goal = Instantiate(goal_fin) as GameObject;
		new_goal.transform.position = transform.position;
		Destroy(gameObject);
	}
}
