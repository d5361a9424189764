/*
 * Shows the hint string for the current stage, hinto_array[gm.stage_number], in the top band to
 * the right of the left fifth of the screen, only while gm.game_starting is false. The font size
 * is the smaller of two sizes taken from that band.
 */
using UnityEngine;

public class hinto : MonoBehaviour {
	public GUIStyle guistyle;
	private float sw;
	private float sh;
	// Use this for initialization
	public string[] hinto_array = new string[0];
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		sw = Screen.width;
		sh = Screen.height;
	}
	void OnGUI(){
		
			if(!gm.game_starting){
			if(sw*4/5/20 < sh/5/3){
				guistyle.fontSize = (int)sw*4/5/20;
			}else{
				guistyle.fontSize = (int)sh/5/3;
			}
			GUI.backgroundColor = Color.white;
			GUI.Label(new Rect (sw*1/5,0,sw*4/5,sh*1/5),string.Empty + hinto_array[gm.stage_number],guistyle);
			}
			
	}
}
