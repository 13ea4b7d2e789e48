using UnityEngine;

public class nextButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start runs only once, so later reactivation keeps the button shown.
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
