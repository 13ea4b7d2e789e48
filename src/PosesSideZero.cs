/*
 * Caches PosesCollection on start and prints a log line when clicked.
 */
using UnityEngine;

public class PosesSideZero : MonoBehaviour {
	public GameObject posesMain;
	// Use this for initialization
	void Start () {
		posesMain = GameObject.Find("PosesCollection");
	}
	
	void OnMouseDown(){
		print ("Zero Side Down");
	}
}
