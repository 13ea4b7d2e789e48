using UnityEngine;

public class sendStats : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void sendPlayerStats(){
		string url = "http://dominos-api.example/dominosAPI/send_game_status.php?"; 
		WWWForm form = new WWWForm();
		form.AddField ("user_fbid",PlayerPrefs.GetString("FB_id"));
		// The WWW starts sending when constructed; no response is awaited or read here.
		WWW www = new WWW(url,form);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
