using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The board's numbered slots, the children of this object: "0" takes the opening tile, even
/// numbers extend the left end and odd numbers the right end. A slot is inactive until it is
/// offered; its tag is "empty" or "filled". A slot's click reaches the scene's controller's
/// PlaceHereClicked(slot).
/// </summary>
public class domimoPlaces : MonoBehaviour {

	public static domimoPlaces place;
	public GameObject controller;
	public List<GameObject> arrayList;

	void Awake () {
		place = this;
		arrayList = new List<GameObject> ();
		foreach (Transform slot in transform) {
			arrayList.Add (slot.gameObject);
			UIEventListener.Get (slot.gameObject).onClick = PlaceClicked;
		}
		// Numeric order, so that the last active even and odd slots are the newest on each end.
		arrayList.Sort ((a, b) => int.Parse (a.name).CompareTo (int.Parse (b.name)));
	}

	void PlaceClicked (GameObject slot) {
		controller.SendMessage ("PlaceHereClicked", slot);
	}

	//Offers the next empty slot at each end for the clicked tile
	public void FillSpace (GameObject tile) {
		Offer (true);
	}

	//Offers the next empty slot at each end for the computer's move, which clicks nothing
	public void FillSpaceSingle (GameObject tile) {
		Offer (false);
	}

	void Offer (bool clickable) {
		foreach (GameObject slot in NextEmpty ()) {
			slot.SetActive (true);
			slot.GetComponent<BoxCollider> ().enabled = clickable;
		}
	}

	// Only "0" while the board is empty; then the lowest empty even and odd slots above it.
	List<GameObject> NextEmpty () {
		List<GameObject> next = new List<GameObject> ();
		if (arrayList [0].tag == "empty") {
			next.Add (arrayList [0]);
			return next;
		}
		GameObject left = arrayList.Find (s => s.tag == "empty" && int.Parse (s.name) % 2 == 0 && s.name != "0");
		GameObject right = arrayList.Find (s => s.tag == "empty" && int.Parse (s.name) % 2 == 1);
		if (left != null)
			next.Add (left);
		if (right != null)
			next.Add (right);
		return next;
	}

	//Hides the slots still empty
	public void closeSpace () {
		foreach (GameObject slot in arrayList) {
			if (slot.tag == "empty") {
				slot.GetComponent<BoxCollider> ().enabled = false;
				slot.SetActive (false);
			}
		}
	}

	//No slot takes a click; the empty ones are hidden
	public void ColliderOff () {
		foreach (GameObject slot in arrayList)
			slot.GetComponent<BoxCollider> ().enabled = false;
		closeSpace ();
	}

	//The same when a seat is played by the computer online
	public void ColliderDC () {
		ColliderOff ();
	}
}
