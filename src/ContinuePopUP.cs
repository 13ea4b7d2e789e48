using UnityEngine;

public class ContinuePopUP : MonoBehaviour {
	public GameObject continuepopup;
	// Use this for initialization
	void Start () {
		// After 30 seconds, showContinue swaps this object for the continue popup.
		Invoke ("showContinue",30f);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showContinue(){
		this.continuepopup.SetActive (true);
		this.gameObject.SetActive (false);
	}
}
