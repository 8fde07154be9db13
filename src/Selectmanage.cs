/*
 * Runs the main menu by switching between the main panel, the level-select panel and the exit
 * prompt. It mutes and unmutes audio through GlobalScripts.soundBool and the listener volume, and
 * sends an unlocked level to the "Loading" scene. The "level_num" PlayerPrefs key controls both
 * the button sprites and which presses are accepted.
 */
using UnityEngine;
using System;

public class Selectmanage : MonoBehaviour
{

	public GameObject moreGamersListenerPrefab;

	public GameObject panel2;
	public GameObject panel1;
	public GameObject panelExit;
	public GameObject loading_Label;
	public GameObject SplashImag;

	TasharenWater tarwater;
	public UILabel uLb;
	int slEvel = 0;
	public UIButton[] ubtt;
	public UIButton soundbt;
	public UISprite lock_img;
	public UISprite show_img;
	public GameObject loading_Obj;
	
	public string AppFireWorks;
	public string AppAD;
	public string AppAudio;
	// Use this for initialization
	void Start ()
	{
		loadDisplayAd ();
		// Play_Button clears Start_splash, so when this menu is loaded again the splash stays
		// hidden.
		if (!GlobalScripts.Start_splash) {
			SplashImag.gameObject.SetActive (false); 
		}
		tarwater = (TasharenWater)FindObjectOfType (typeof(TasharenWater));
		GlobalScripts.Levelsuccesflag = false;
		if (GlobalScripts.soundBool) {
			AudioListener.volume = 1;
		}
		if (GlobalScripts.soundBool) {
			soundbt.normalSprite = "Sound";
		} else {
			soundbt.normalSprite = "Sound2";
		}
	} 

	public void levelselect (UIButton uibutton)
	{
		// A button's name must be its level number. Level 1 is always open, and level k needs
		// level_num of at least k-1, so with level_num 2, "3" opens and "4" returns.
		int levelId = Convert.ToInt32 (uibutton.name);

		//locked levels can't be selected
		if (!(levelId == 1) & PlayerPrefs.GetInt ("level_num") < (levelId - 1)) {
			return;
		}
		// Stored zero-based, so button "3" gives index 2.
		GlobalScripts.CurrLevelIndex = levelId - 1;

		Level_Start ();

	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			panelExit.SetActive (true);
			panel1.SetActive (false);
		}
	}

	void onModuleFailedEvent ()
	{
		loadDisplayAd ();
	}

	void loadDisplayAd ()
	{
	}

	public void Level_Start ()
	{
		Application.LoadLevel ("Loading");
	}

	public void Back_Button ()
	{
		panel2.SetActive (false);
		panel1.SetActive (true);
	}

	public void Play_Button ()
	{
		GlobalScripts.Start_splash = false;
		panel1.SetActive (false);
		panel2.SetActive (true);
		// With level_num n, indices 0 to n get open sprites and the rest up to index 4 get locked
		// "LevelL" sprites; n=1 gives Level1, Level2, LevelL3, LevelL4, LevelL5.
		for (int i = 0; i < PlayerPrefs.GetInt ("level_num") + 1; i++) {
			ubtt [i].normalSprite = "Level" + (i + 1).ToString ();
		}
		for (int j = PlayerPrefs.GetInt ("level_num"); j < 4; j++) {
			ubtt [j + 1].normalSprite = "LevelL" + (j + 2).ToString ();
		}
	}

	public void Exit_Button ()
	{
		panelExit.SetActive (true);
		panel1.SetActive (false);
	}

	public void Really_Exit ()
	{
		Application.Quit ();
	}

	public void Really_Exit_No ()
	{
		panelExit.SetActive (false);
		panel1.SetActive (true);
	}

	public void sound_Button ()
	{
		// The flag, sprite and listener volume change together, matching what Start sets from the
		// same flag.
		if (GlobalScripts.soundBool) {
			GlobalScripts.soundBool = false;
			soundbt.normalSprite = "Sound2";
			AudioListener.volume = 0;
		} else {
			GlobalScripts.soundBool = true;
			soundbt.normalSprite = "Sound";
			AudioListener.volume = 1;
		}
	}

	public void More_Button ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}

	public void Rate_Button ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
	}

	public void PressedPrivacyBtn ()
	{
		Application.OpenURL ("http://www.privacy.example/privacy-policy.php");
	}

}
