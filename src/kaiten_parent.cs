/*
 * In Start, spawns kosuu copies of child_obj at its own position and sends copy i the radius i,
 * from 1 to kosuu, through your_name. your_name is sent right after instantiation, before Start
 * runs, and sets kosuu to the index matched in either digit table.
 */
using UnityEngine;

public class kaiten_parent : MonoBehaviour {
	private int kosuu;
	public GameObject child_obj;
	private string[] num_array = new string[]{"0","１","２","３","４","５"};
	private string[] num_array_kan = new string[]{"〇","一","二","三","四","五"};


	// Use this for initialization
	void Start () {
		for(int i=1;i<=kosuu;i++){
			GameObject daughter = Instantiate(child_obj) as GameObject;
			daughter.transform.position = transform.position;
			daughter.SendMessage("your_r",(float)i);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void your_name(string name){
		for (int i = 0;i < num_array.Length;i++){
			if(num_array[i] == name ||num_array_kan[i] == name){
				kosuu = i;
			}
		}
	}
}
