using UnityEngine;

public class mouse : MonoBehaviour {
	public static Vector3 mouse_pos = new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		mouse_pos = Input.mousePosition;
		// Depth is this object's negated z. With it at z -10, depth 10 maps the pointer onto the
		// z=0 plane.
		mouse_pos.z = transform.position.z *-1;
		mouse_pos = Camera.main.ScreenToWorldPoint(mouse_pos);
	}
}
