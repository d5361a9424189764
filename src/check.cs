using UnityEngine;

public class check : MonoBehaviour {
	public GameObject check_per;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Anything touching the checkpoint receives "check", so it needs that handler. The checkpoint
	/// then replaces itself with check_per.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		col.gameObject.SendMessage("check",gameObject.transform.position);
		GameObject new_check = Instantiate(check_per) as GameObject;
		new_check.transform.position = transform.position;
		Destroy(gameObject);
	}
}
