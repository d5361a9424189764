using UnityEngine;

public class item : MonoBehaviour {
	public GameObject sound;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Each touch counts one item toward the score and swaps the pickup for its sound object.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		gm.item_k ++;
		GameObject new_sou = Instantiate(sound) as GameObject;
		new_sou.transform.position = transform.position;
		Destroy(gameObject);
	}
}
