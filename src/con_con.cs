using UnityEngine;

public class con_con : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The control point follows the pointer while the left button is held and is destroyed on
		// release.
		if (Input.GetMouseButtonUp(0)){
			Destroy(gameObject);
		}
		if(Input.GetMouseButton(0)){
		transform.position = mouse.mouse_pos;
		}
	}
}
