using UnityEngine;

public class ShowPlaces : Photon.MonoBehaviour {
	public GameObject posesMain;
	// Use this for initialization
	void Start () {
		// Looked up once; stays null when no active PosesCollection object exists.
		posesMain = GameObject.Find("PosesCollection");
	}
}
