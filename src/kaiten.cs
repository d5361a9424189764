using UnityEngine;

public class kaiten : MonoBehaviour {
	public float r=0;
	public int angle=0;
	public int angle_speed=0;
	private Vector3 start_pos = new Vector3(0,0,0);
	// Use this for initialization
	void Awake () {
	}
	void Start(){
		start_pos = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Advances angle_speed degrees per frame. The % keeps angle within -359..359.
		angle = (angle+angle_speed) %360;
		Vector3 circle_pos = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad),Mathf.Sin(angle * Mathf.Deg2Rad),0) * r;
		transform.position = start_pos+circle_pos;
	}
	/// <summary>
	/// The radius equals the cell distance sent by the parent.
	/// </summary>
	void your_r(float ra){
		r = ra;
	}
	void your_angle(int kaku){
		// The start angle in degrees, whatever angle_speed is.
		angle = kaku;
	}
	void reverse(){
		angle_speed *= -1;
	}
}
