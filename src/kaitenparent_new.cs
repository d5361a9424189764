/*
 * Spawns rotating children around itself from the stage text. my_num is received through
 * your_number before Start runs. Start scans stageData outward from my_num four ways: right, left,
 * next rows and earlier rows. At each step, "◆", "◇" or "Ｒ" spawns child_obj here with radius i,
 * and "Ｒ" also reverses the child's spin. "◆" then ends that scan, and "×" ends it without
 * spawning. For example, with "◇", "Ｒ", "◆" to the right, radii 1, 2 (reversed) and 3 are created.
 */
using UnityEngine;

public class kaitenparent_new : MonoBehaviour {
	private int my_num;
	public GameObject child_obj;
	// Use this for initialization
	void Start () {
		int i = 1;
		while(true){
			// Each loop keeps stepping until it reads "×" or "◆"; other characters such as blanks
			// are passed over but still grow the radius.
			if(map_cre.stageData[my_num+i]+string.Empty == "×"){
				break;
			}
			if(map_cre.stageData[my_num+i]+string.Empty == "◆"||map_cre.stageData[my_num+i]+string.Empty == "◇"||map_cre.stageData[my_num+i]+string.Empty == "Ｒ"){
				GameObject daughter = Instantiate(child_obj) as GameObject;
				daughter.transform.position = transform.position;
				daughter.SendMessage("your_r",(float)i);
				if(map_cre.stageData[my_num+i]+string.Empty == "Ｒ"){
					daughter.SendMessage("reverse");
				}
			}
			if(map_cre.stageData[my_num+i]+string.Empty == "◆"){
				break;
			}
			i++;
		}
		// The leftward and upward scans use negative i, so those children get a negative radius,
		// which puts them on the opposite side of the circle from the positive scans.
		i= -1;
		while(true){
			if(map_cre.stageData[my_num+i]+string.Empty == "×"){
				break;
			}
			if(map_cre.stageData[my_num+i]+string.Empty == "◆"||map_cre.stageData[my_num+i]+string.Empty == "◇"||map_cre.stageData[my_num+i]+string.Empty == "Ｒ"){
				GameObject daughter = Instantiate(child_obj) as GameObject;
				daughter.transform.position = transform.position;
				daughter.SendMessage("your_r",(float)i);
				if(map_cre.stageData[my_num+i]+string.Empty == "Ｒ"){
					daughter.SendMessage("reverse");
				}
			}
			if(map_cre.stageData[my_num+i]+string.Empty == "◆"){
				break;
			}
			i--;
		}
		i= 1;
		while(true){
			// Adding stage_width moves one text row per step, so these two scans look straight
			// down and up the map text.
			if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "×"){
				break;
			}
			if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "◆"||map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "◇"||map_cre.stageData[my_num+i* map_cre.stage_width]+string.Empty == "Ｒ"){
				GameObject daughter = Instantiate(child_obj) as GameObject;
				daughter.transform.position = transform.position;
				daughter.SendMessage("your_r",(float)i);
				// Sent after your_r. kaiten starts at this angle.
				daughter.SendMessage("your_angle",90);
				if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "Ｒ"){
					daughter.SendMessage("reverse");
				}

			}
			if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "◆"){
				break;
			}
			i++;
		}
		i= -1;
		while(true){
			if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "×"){
				break;
			}
			if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "◆"||map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "◇"||map_cre.stageData[my_num+i* map_cre.stage_width]+string.Empty == "Ｒ"){
				GameObject daughter = Instantiate(child_obj) as GameObject;
				daughter.transform.position = transform.position;
				daughter.SendMessage("your_r",(float)i);
				daughter.SendMessage("your_angle",90);
				if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "Ｒ"){
					daughter.SendMessage("reverse");
				}

			}
			if(map_cre.stageData[my_num+i * map_cre.stage_width]+string.Empty == "◆"){
				break;
			}
			i--;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void your_number(int num){
		my_num = num;
	}
}
