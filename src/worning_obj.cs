using UnityEngine;

public class worning_obj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col) {
		Debug.Log("ok");
		// SendMessage's default options log an error if the hit object has no worning_collision
		// receiver.
		col.gameObject.SendMessage("worning_collision");
		
	}
}
