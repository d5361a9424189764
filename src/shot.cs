using UnityEngine;

/// <summary>
/// Placeholder shooting settings; no behaviour reads these fields yet.
/// </summary>
public class shot : MonoBehaviour {

	public GameObject tama;
	public int reload_time;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
