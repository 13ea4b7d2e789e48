/*
 * Drives the settings screen's option buttons for domino color, spot style, sound and table color,
 * and saves each choice to PlayerPrefs. Start applies default sprites, then replays each stored
 * choice through its Select method. That method gives the chosen option its _S sprite, gives the
 * others the plain one and writes the index back. Missing keys read as 0, so a first run shows the
 * first option of each group.
 */
using UnityEngine;

public class SettingsScreen : MonoBehaviour {
	public UIButton[] spotStyleBTn;
	public UISprite[] spotStyleSprite;
	public UISprite[] DominoSprite;
	public UIButton[] dominoColorBtn;
	public UIButton[] soundEffectBTN;
	public UISprite[] soundEffectSprite;
	public UIButton[] tableColorBTN;
	public UISprite[] tableColorSprite;
	public UILabel[] playerName;
	
	int i;

	void Start(){
		DominoSprite[0].spriteName = "btnSettingBlackDominos_S@2x";
		spotStyleSprite [0].spriteName = "btnSettingMonotoneSpot_S@2x";
		spotStyleBTn [0].normalSprite = spotStyleSprite [0].spriteName;
		soundEffectSprite [0].spriteName = "btnSettingON_S@2x";
		dominoColorBtn [0].normalSprite = DominoSprite [0].spriteName;
		tableColorSprite [0].spriteName = "btnSettingColor3_S@2x";
		for(i = 0; i < playerName.Length; i++)
		playerName [i].text = PlayerPrefs.GetString ("name");
		// Stored ints are turned into strings because the Select methods take a string id and
		// parse it back with int.Parse, which throws on non-numeric input.
		SelectDominosColor (PlayerPrefs.GetInt ("DominosColor").ToString());
		SelectSpotStyle (PlayerPrefs.GetInt ("SpotStyle").ToString());
		SelectTableColor (PlayerPrefs.GetInt ("TableColor").ToString());
		SelectSoundEffect (PlayerPrefs.GetInt ("Sound").ToString());

	}

	public void SelectDominosColor(string id)
	{
		int newID = int.Parse (id);
		// The click also plays during Start's replay of the stored settings.
		SoundManagerScript.Instance.ClickSound ();
		Debug.Log (id);
		// Example: id "1" gives the black button its plain sprite and the white button its _S
		// sprite; an id other than 0 or 1 leaves the sprites as they were but is still saved.
		if (newID == 0) {
			DominoSprite[0].spriteName = "btnSettingBlackDominos_S@2x";
			DominoSprite[1].spriteName = "btnSettingWhiteDominos@2x";
			dominoColorBtn [0].normalSprite = DominoSprite [0].spriteName;
			dominoColorBtn [1].normalSprite = DominoSprite [1].spriteName;
			Debug.Log ("Black Pressed");
		}
		if (newID == 1) {
			DominoSprite[0].spriteName = "btnSettingBlackDominos@2x";
			DominoSprite[1].spriteName = "btnSettingWhiteDominos_S@2x";
			dominoColorBtn[1].normalSprite = DominoSprite[1].spriteName;
			dominoColorBtn[0].normalSprite = DominoSprite[0].spriteName;
			Debug.Log ("White Pressed");
		}
		// Saved after the sprite update, so the next Start reapplies this choice.
		PlayerPrefs.SetInt ("DominosColor", newID);
	}

	public void SelectSpotStyle(string id){
		int newID = int.Parse (id);
		Debug.Log (id);
		if (newID == 0) {
			spotStyleSprite [0].spriteName = "btnSettingMonotoneSpot_S@2x";
			spotStyleSprite [1].spriteName = "btnSettingColordSpot@2x";
			spotStyleBTn [0].normalSprite = spotStyleSprite [0].spriteName;
			spotStyleBTn [1].normalSprite = spotStyleSprite [1].spriteName;
			Debug.Log ("Monotone Pressed");
		}
		if (newID == 1) {
			spotStyleSprite [0].spriteName = "btnSettingMonotoneSpot@2x";
			spotStyleSprite [1].spriteName = "btnSettingColordSpot_S@2x";
			spotStyleBTn [1].normalSprite = spotStyleSprite [1].spriteName;
			spotStyleBTn [0].normalSprite = spotStyleSprite [0].spriteName;
			Debug.Log ("Colored Pressed");
		}	
		// Same pattern as SelectDominosColor, but here the click plays after the sprites change.
		SoundManagerScript.Instance.ClickSound ();
		PlayerPrefs.SetInt ("SpotStyle",newID );
	}

	public void SelectSoundEffect(string id){
		int newID = int.Parse (id);
		Debug.Log (id);
		// SoundOn is called before ClickSound, while choosing 1 calls SoundOFF and plays no click.
		if (newID == 0) {
			SoundManagerScript.Instance.SoundOn ();
			SoundManagerScript.Instance.ClickSound ();
			soundEffectSprite [0].spriteName = "btnSettingON_S@2x";
			soundEffectSprite[1].spriteName = "btnSettingOFF@2x";
			soundEffectBTN [0].normalSprite = soundEffectSprite [0].spriteName;
			soundEffectBTN [1].normalSprite = soundEffectSprite [1].spriteName;
			Debug.Log ("On Pressed");
		}
		if (newID == 1) {
			SoundManagerScript.Instance.SoundOFF ();
			soundEffectSprite [0].spriteName = "btnSettingON@2x";
			soundEffectSprite [1].spriteName = "btnSettingOFF_S@2x";
			soundEffectBTN[1].normalSprite = soundEffectSprite[1].spriteName;
			soundEffectBTN[0].normalSprite = soundEffectSprite[0].spriteName;
			Debug.Log ("Off Pressed");
		}
		PlayerPrefs.SetInt ("Sound",newID);
	}

	public void SelectTableColor(string id){
		int newID = int.Parse (id);
		SoundManagerScript.Instance.ClickSound ();
		Debug.Log (id);
		// Index 0 uses the Color3 sprite names and index 1 the Color1 names, so a stored index
		// does not match the number in the sprite name; id "2" marks tableColorSprite[2], the
		// Color2 button.
		if (newID == 0) {
			tableColorSprite[0].spriteName = "btnSettingColor3_S@2x";
			tableColorSprite[1].spriteName = "btnSettingColor1@2x";
			tableColorSprite[2].spriteName = "btnSettingColor2@2x";
			tableColorBTN [0].normalSprite = tableColorSprite [0].spriteName;
			tableColorBTN [1].normalSprite = tableColorSprite [1].spriteName;
			tableColorBTN [2].normalSprite = tableColorSprite [2].spriteName;
			Debug.Log ("On Pressed");
		}
		if (newID == 1) {
			tableColorSprite[0].spriteName = "btnSettingColor3@2x";
			tableColorSprite[1].spriteName = "btnSettingColor1_S@2x";
			tableColorSprite[2].spriteName = "btnSettingColor2@2x";
			tableColorBTN [0].normalSprite = tableColorSprite [0].spriteName;
			tableColorBTN [1].normalSprite = tableColorSprite [1].spriteName;
			tableColorBTN [2].normalSprite = tableColorSprite [2].spriteName;
			Debug.Log ("Off Pressed");
		}
		if (newID == 2) {
			tableColorSprite[0].spriteName = "btnSettingColor3@2x";
			tableColorSprite[1].spriteName = "btnSettingColor1@2x";
			tableColorSprite[2].spriteName = "btnSettingColor2_S@2x";
			tableColorBTN [0].normalSprite = tableColorSprite [0].spriteName;
			tableColorBTN [1].normalSprite = tableColorSprite [1].spriteName;
			tableColorBTN [2].normalSprite = tableColorSprite [2].spriteName;
			Debug.Log ("Off Pressed");
		}
		// An id outside 0 to 2 changes no sprite but is still stored.
		PlayerPrefs.SetInt ("TableColor",newID);
	}

	void Update(){
	}
}
