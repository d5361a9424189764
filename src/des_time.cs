using UnityEngine;

public class des_time : MonoBehaviour {
	public float time =3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down frame time and destroys the object once time drops below zero, after about 3
		// s by default.
		time -= Time.deltaTime;
		if(time < 0){
			Destroy(gameObject);
		}

	}
}
