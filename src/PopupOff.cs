/*
 * Five seconds after Start, loads another scene if one of the listed scenes is active, otherwise
 * just hides its own GameObject.
 */
using UnityEngine;

public class PopupOff : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// time is set only in Start, which runs once, so re-enabling the object later does not
		// restart the delay.
		if (Time.time - time > 5) {
			if(Application.loadedLevelName == "Facebook1v1" || Application.loadedLevelName == "Facebook3Draw" || Application.loadedLevelName == "Facebook3Random" || Application.loadedLevelName == "Facebook4Cut" || Application.loadedLevelName == "Facebook4six" || Application.loadedLevelName == "Facebook39" || Application.loadedLevelName == "Facebook1v1Draw"){
				Application.LoadLevel("\u0010settingScreen");
			}
			else{
				this.gameObject.SetActive(false);
			}
		}
	}
}
