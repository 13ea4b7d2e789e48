/*
 * Caches the PosesCollection object and logs when its collider is clicked.
 */
using UnityEngine;

public class PosesSideLeft : MonoBehaviour {
	public GameObject posesMain;
	// Use this for initialization
	void Start () {
		posesMain = GameObject.Find("PosesCollection");
	}
	
	void OnMouseDown(){
		print ("Left Side Down");
	}
}
