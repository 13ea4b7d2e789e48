/*
 * Keeps an object alive across scene loads that, 10 seconds after Awake and then every 600
 * seconds, sends a server request with the stored userID and prints the reply.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Online status.
/// </summary>
public class OnlineStatus : MonoBehaviour {

	private void Awake(){
		GameObject[] onlineStatusObjects = GameObject.FindGameObjectsWithTag("OnlineStatus");
		if(onlineStatusObjects.Length > 1){
			Destroy(onlineStatusObjects[0].gameObject);
		}
		DontDestroyOnLoad (gameObject);

		// The method is looked up by its name string, so renaming SendOnlineStatus silently stops
		// the calls.
		InvokeRepeating("SendOnlineStatus",10,600);
	}

	private void SendOnlineStatus(){
		string url = "http://studio.example/gameAPI/check_online_status.php?user_id="+PlayerPrefs.GetString("userID");
		WWW download = new WWW (url);
		StartCoroutine (ServerResponse (download));	
	}


	/// <summary>
	/// Servers the response.
	/// </summary>
	/// <returns>The response.</returns>
	/// <param name="download">Download.</param>
	private IEnumerator ServerResponse(WWW download) {
		// Suspends the coroutine until the request finishes.
		yield return download;
		print ("OnlineResponse:"+download.text);
	}


}
