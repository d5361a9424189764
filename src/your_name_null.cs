using UnityEngine;

public class your_name_null : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {}
	//文字列で受取る
	void your_name(string name) {}
	//数値で受取る
	void your_number(int num) {}
}
