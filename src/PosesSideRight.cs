/*
 * Looks up PosesCollection at start; clicking this object's collider only prints a log line.
 */
using UnityEngine;

public class PosesSideRight : MonoBehaviour {
	public GameObject posesMain;
	// Use this for initialization
	void Start () {
		posesMain = GameObject.Find("PosesCollection");
	}
	
	void OnMouseDown(){
		print ("Right Side Down");
	}
}
