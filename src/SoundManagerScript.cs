using UnityEngine;

/// <summary>
/// Plays the button click. It lives on the login screen and survives scene loads; while sound is
/// off the click is muted.
/// </summary>
public class SoundManagerScript : MonoBehaviour {

	public static SoundManagerScript Instance;
	public AudioSource source;
	public AudioClip click;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void ClickSound () {
		source.PlayOneShot (click);
	}

	public void SoundOn () {
		source.mute = false;
	}

	public void SoundOFF () {
		source.mute = true;
	}
}
