/*
 * Draws the title screen with immediate-mode GUI: a title, a button that loads the "main" scene,
 * and arrow buttons that change the stage through gm, all sized from the screen dimensions cached
 * in Update.
 */
using UnityEngine;

public class title_text : MonoBehaviour {

	public GUIStyle guistyle;
	
	private float sw;
	private float sh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		sw = Screen.width;
		sh = Screen.height;
	}

	void OnGUI(){
		// The width is cast to int before dividing, so an 800-pixel width gives font size 80.
		guistyle.fontSize=(int)sw/10;
		GUI.Label (new Rect(0,0,sw,sh/2),"ころころボール",guistyle);
		// The stage number is shown plus one, so stage_number 0 appears as stage 1.
		if(GUI.Button(new Rect(0,sh/2,sw,sh/4),"ステージ" + (gm.stage_number+1) + "に挑戦",guistyle)){
			Application.LoadLevel("main");
		}
		guistyle.fontSize=(int)sw/15;
		if(GUI.Button(new Rect(0,sh*3/4,sw/4,sh/4),"←",guistyle)){
			gm.stage_change(-1);
		}
		GUI.Label(new Rect(sw/4,sh*3/4,sw/2,sh/4),"ステージ変更",guistyle);
		if(GUI.Button(new Rect(sw*3/4,sh*3/4,sw/4,sh/4),"→",guistyle)){
			gm.stage_change(+1);
		}
	}
}
