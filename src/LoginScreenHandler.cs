/*
 * Shows a looping loading bar, checks email format and switches scenes; other scripts reach it
 * through the static _login handle set in Awake.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class LoginScreenHandler : MonoBehaviour {
	public Transform email;
	public Transform username;
	public Transform password;
	public Transform regconfirm;
	public Transform facebook;
	public Transform user;
	public Transform register;
	public Transform back;
	public Transform loginusername;
	public Transform loginpassword;
	public Transform loginconfirm;
	public Transform loginback;
	public Transform poptext;
	public Transform popupbox;
	public GameObject loginScreen;
	public UISlider progress;
	public static LoginScreenHandler _login;
	public float value;

	// Use this for initialization

	void Awake(){
		_login = this;
	}

	public void showloading(){
		loginScreen.SetActive (true);
		loadingProgress ();
	}

	private void loadingProgress(){
		value = progress.value;
		// Wraps the bar back to empty once it passes 0.98, so progress keeps cycling.
		if (progress.value > 0.98) {
			progress.value = 0f;
			value = 0f;
		}
		progress.value = iTween.FloatUpdate (value, 1f, 8.0f);
		// Reschedules itself every half second, so one showloading call starts an ongoing cycle.
		Invoke ("loadingProgress",0.5f);
	}

	public static bool IsValidEmail(string email){
		return Regex.IsMatch(email, @"\A[a-z0-9]+([-._][a-z0-9]+)*@([a-z0-9]+(-[a-z0-9]+)*\.)+[a-z]{2,4}\z") && Regex.IsMatch(email, @"^(?=.{1,64}@.{4,64}$)(?=.{6,100}$).*");
	}
	
	public void hideLoading(){
		loginScreen.SetActive (false);
	}

	public void gotoSettingScreen(){
		Application.LoadLevel ("\u0010settingScreen");
	}

	public void ClosePopUP() {
		popupbox.gameObject.SetActive (false);
	}
}
