using UnityEngine;

public class droppedpopup : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - time > 5) {
			// From five seconds after Start, this load runs on every frame until the scene
			// changes.
			Application.LoadLevel("\u0010settingScreen");
		}
	}
}
