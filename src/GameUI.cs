/*
 * Runs the HUD and level flow of the flight game through static state shared in GlobalScripts.
 * Start finds the indicator, player controller and flight system, resets the shared flags and
 * calls StartLevel, which sets up the current level's objects, ammo labels and target count and
 * leaves the game in GameReady. Update counts Logo_time down to switch to GamePlaying. From then
 * on it mirrors flags onto the HUD every frame, runs the per-level countdown in timeLimit, and
 * opens the pause, dead or success panel once, guarded by isPanelShown. Button handlers undo the
 * freeze and load scenes, while ring objects call ShowRingDir and RingPassed.
 */
using UnityEngine;
using System.Collections;

public class GameUI : MonoBehaviour {
	
	public UILabel ttt;
	
	public GameObject telescope;
	public GameObject radarSystem;
	public GameObject lockedLabel;
	public UILabel bulletLimitLabel;
	public UILabel missileLimitLabel;
	public UILabel levelLabel;
	public UILabel timeUILabel;
	/// <summary>
	/// StartLevel activates levels[GlobalScripts.CurrLevelIndex], so this array needs an entry for
	/// every index the code selects, 0 to 4.
	/// </summary>
	public GameObject[] levels;
	public bool aoudioflag1 = true;
	/// <summary>
	/// Indexed by GlobalScripts.CurrLevelIndex, like missileLimit and timeLimit; StartLevel only
	/// copies the value into bulletLimitLabel.
	/// </summary>
	public int[] bulletLimit;
	public int[] missileLimit;
	public GameObject[] nextAttack;
	/// <summary>
	/// Seconds left per level. Update subtracts Time.deltaTime from the current entry in place and
	/// sets Mode 1 once it is at or below zero.
	/// </summary>
	public float[] timeLimit;
	public TypewriterEffect missionTextScript;
	
	public GameObject deadCamera;
	
	public GameObject parkking_down;
	public GameObject parkking_up;
	public GameObject balloon_missileTarget;
	public GameObject typeListener;
	
	int loopIndex = 0;
	
	public PlayerFlighter playerFlighter;
	
	public UISprite player_healthbar ;
	public UISprite enemy_healthbar ;
	
	public GameObject SoundGameOJ;
	public GameObject SoundGameOJ1;
	
	bool levelPlus;
	
	/// <summary>
	/// Seconds counted down by ElapsedTime. Start replaces it with 180, 240 or 300 for levels 2, 3
	/// and 4, so other levels keep this value.
	/// </summary>
	float levelTime = 180f;
	/// <summary>
	/// Seconds the GameReady phase lasts before Update calls GamePlay.
	/// </summary>
	float Logo_time = 15f;
	bool logo_show_flag = true;
	
	public GameObject uiLabel;
	public bool timeGuyFlag = true;
	
	/// <summary>
	/// Reset to 0 in Start; Update compares it with a per-level count to clear
	/// GlobalScripts.autoFalg.
	/// </summary>
	public int levelAirPlaneCount = 0;
	
	public GameObject bulletButton;
	public GameObject missileButton;
	public GameObject FireButton4;
	public GameObject playerfly;
	public GameObject pauseButton;
	public GameObject cMainCamera;
	public GameObject MobileCamera;
	
	EnemyIndicator enemyIndicator;
	
	FlightSystem flightSystem;
	PlayerController playerController;
	
	public GUISkin skin;
	
	public Texture2D Logo;
	
	public AudioSource timeAudioSource;
	private bool isTimeAudio;
	
	public AudioClip[] SoundGun;
	
	public bool aoudioflag2 ;
	public bool stopsoundflag ;
	
	AudioSource audio1;

	public GameObject Pause_Panel;
	
	public GameObject Dead_Panel;
	
	public GameObject Succes_Panel;
	
	public GameObject Every_Panel;
	public GameObject Speed_Panel;
	public GameObject LastCompleate_Panel;
	
	public UILabel berifLabel;
	
	public AudioSource otherAudioSource;
	public AudioClip typeSound;
	public AudioClip ringPassedSound;
	
	public GameObject next_bttn;
	public GameObject double_collider;
	public UILabel uiLabel_other;
	public GameObject sprite_logo;
	public GameObject jetCamera_Obj;
	
	/// <summary>
	/// Copy of the label's starting color. The blink writes only its alpha, so the RGB stays as
	/// authored.
	/// </summary>
	Color timeColor;
	
	/// <summary>
	/// Alpha for the last-ten-seconds blink, stepped from 1 down to 0 and then wrapped back to 1.
	/// </summary>
	float fadeTimer = 1f;
	
	/// <summary>
	/// True while a pause, dead or success panel is open, so Update runs each panel block only
	/// once; Resume_Button clears it.
	/// </summary>
	private bool isPanelShown;
	
	public bool showRingDirection;
	public Transform aktRingPos;
	public int ringsRemaining;

	void Start()
	{
		// Taken before any blinking changes the label's alpha.
		timeColor = timeUILabel.color;
		
		double_collider.gameObject.SetActive(false);
		// Must be found before StartLevel, which sets enemyIndicator.enabled; in the other order
		// that line would hit a null reference.
		enemyIndicator = (EnemyIndicator)FindObjectOfType(typeof(EnemyIndicator));
		StartLevel();
		GlobalScripts.timebombflag = false;
		GlobalScripts.inShowFlag = true;
		timeGuyFlag = true;
		GlobalScripts.weelOpenflag = true;
		levelAirPlaneCount = 0;
		GlobalScripts.autoFalg = true;
		GlobalScripts.changGGFlag = false;
		GlobalScripts.weapOkLocked = false;
		GlobalScripts.focusShowflag = false;
		GlobalScripts.Levelsuccesflag = false;
		GlobalScripts.LanddingSuccesFlag = false;
		GlobalScripts.landdingfindFlag = false;
		GameManager game = (GameManager)FindObjectOfType(typeof(GameManager));
		playerController = (PlayerController)FindObjectOfType(typeof(PlayerController));
		flightSystem = (FlightSystem)FindObjectOfType(typeof(FlightSystem));
		 
		enemyIndicator.IndiCatDontShowFlag = true;
		GlobalScripts.Mode = 0;
		Pause_Panel.SetActive(false);

		// Per-level override of the ElapsedTime countdown: 240 seconds shows as "04:00" through
		// GetTimeString.
		if(GlobalScripts.CurrLevelIndex == 2)
		{
			levelTime = 180f;
		}
		else if(GlobalScripts.CurrLevelIndex == 3)
		{
			levelTime = 240f;
		}
		else if(GlobalScripts.CurrLevelIndex == 4)
		{
			levelTime = 300f;
		}
		
	}
	
	void ElapsedTime()
	{
		levelTime -= Time.deltaTime;

		// Warning sounds: below 10 seconds SoundGameOJ is active, and below 4 it is swapped for
		// SoundGameOJ1.
		if(levelTime < 10f)
		{
			SoundGameOJ.gameObject.SetActive(true);

			if(levelTime < 4f)
			{
				SoundGameOJ.gameObject.SetActive(false);
				SoundGameOJ1.gameObject.SetActive(true);
			}
		}

		// At expiry the value is clamped to 0, both warning objects are turned off and
		// timebombflag is raised.
		if(levelTime < 0)
		{
			
			levelTime = 0f;
			
			SoundGameOJ.gameObject.SetActive(false);
			SoundGameOJ1.gameObject.SetActive(false);
			
			GlobalScripts.timebombflag = true;
		}
		
		timeUILabel.text = GetTimeString(levelTime);
		
	}
	
	/// <summary>
	/// Splits whole seconds into a zero-padded mm:ss string and drops the fraction. For 125.7,
	/// minutes is 2 and seconds 5, giving "02:05". It also writes the text to timeUILabel itself,
	/// so callers can ignore the return value.
	/// </summary>
	string GetTimeString(float sec)
	{
		int minutes = (int)sec / 60;
		int seconds = (int)sec - minutes * 60;
		int hundredths = (int)((sec - (int)sec) * 100f);
		
		string secondsText, hundredthsText;
		
		hundredthsText = hundredths.ToString();
		
		if(hundredths < 10)
		{
			hundredthsText = "0" + hundredths.ToString();
		}

		secondsText = seconds.ToString();
		
		if(seconds < 10)
		{
			secondsText = "0" + seconds.ToString();
		}

		string minutesText = minutes.ToString();
		
		if(minutes < 10)
		{
			minutesText = "0" + minutes.ToString();
		}

		string displayTime = minutesText + ":" + secondsText;
		timeUILabel.text = displayTime;
		
		return displayTime;
		
	}
	
	void Update()
	{
		// During GameReady, Logo_time counts down. The check comes before the decrement, so
		// GamePlay fires on the first frame after it has gone negative. GamePlay's switch to
		// GamePlaying stops this block from running again.
		if (GlobalScripts.gameState == GlobalScripts.GameState.GameReady){
			if(Logo_time<0)
			{
				GamePlay();
			}
			Logo_time-=Time.deltaTime;
		}
		
		if(GlobalScripts.weapOkLocked)
		{
			lockedLabel.SetActive(true);
		}
		else
		{
			lockedLabel.SetActive(false);
		}
		
		// damage_player holds health on a 0 to 100 scale (StartLevel sets 100, a crash sets 0), so
		// a value of 45 fills the bar to 0.45.
		player_healthbar.fillAmount = GlobalScripts.damage_player * 0.01f;
		
		// These GameObject checks use Unity's overloaded bool, which is false for a destroyed
		// object as well as for null.
		if(GlobalScripts.changGGFlag  && !GlobalScripts.landingBoxFlag && double_collider)
		{
			double_collider.gameObject.SetActive(true);
		}
		if(GlobalScripts.landingBoxFlag && double_collider)
		{
			double_collider.gameObject.SetActive(false);
		}
		
		// Shows both parking objects once no targets remain and changGGFlag is set.
		if(GlobalScripts.LevelTargetCount == 0 & GlobalScripts.changGGFlag)
		{
			parkking_up.gameObject.SetActive(true);
			parkking_down.gameObject.SetActive(true);
		}
		if(levelTime<0)
		{
			GlobalScripts.timebombflag = true;
		}
		
		// Airplane count after which autoFalg is cleared: 1 in level 0, 2 in levels 1 to 3, and 5
		// in level 4, tested for equality.
		if(GlobalScripts.CurrLevelIndex == 0)
		{
			if(levelAirPlaneCount == 1)
			{
				GlobalScripts.autoFalg = false;
			}
		}
		else if(GlobalScripts.CurrLevelIndex == 1)
		{
			if(levelAirPlaneCount == 2)
			{
				GlobalScripts.autoFalg = false;
			}
		}
		else if(GlobalScripts.CurrLevelIndex == 2)
		{
			if(levelAirPlaneCount == 2)
			{
				GlobalScripts.autoFalg = false;
			}
		}
		else if(GlobalScripts.CurrLevelIndex == 3)
		{
			if(levelAirPlaneCount == 2)
			{
				GlobalScripts.autoFalg = false;
			}
		}
		else if(GlobalScripts.CurrLevelIndex == 4)
		{
			if(levelAirPlaneCount == 5)
			{
				GlobalScripts.autoFalg = false;
			}
		}
		
		// StartLevel hides both weapon buttons and sets landingBoxFlag, so the buttons appear only
		// after LandBox reports that the player has left the landing box.
		if(!GlobalScripts.landingBoxFlag)
		{
			bulletButton.SetActive(true);
			missileButton.SetActive(true);
		}
		
		if(GlobalScripts.Mode == 2)
		{
			GlobalScripts.focusShowflag = true;
		}
		else
		{
			GlobalScripts.focusShowflag = false;
		}
		
		

		// Mode 2 is the pause state set by StopFunc. isPanelShown stops this block from running again
		// every frame until Resume_Button clears it.
		if (GlobalScripts.Mode ==2 && GlobalScripts.Mode !=1 && !isPanelShown)
		{
			isPanelShown = true;
			
			enemyIndicator.IndiCatDontShowFlag = false;
			telescope.SetActive(false);
			berifLabel.text = GetBerif();
			Every_Panel.SetActive(false);
			radarSystem.SetActive(false);
			Pause_Panel.gameObject.SetActive(true);

			GlobalScripts.inShowFlag = false;

            // Muting happens only when sound is enabled; Resume_Button restores volume 1 under the
            // same condition.
            if (GlobalScripts.soundBool) AudioListener.volume = 0f;       
			
			if(playerController)
			{
				playerController.Active = false; //disable input for clicks and camera movement
			}
			
			Screen.lockCursor = false;
			
			// A timeScale of 0 stops every Time.deltaTime countdown here, including timeLimit,
			// while Update itself keeps running.
			Time.timeScale = 0f;
			
		}
		else if (GlobalScripts.Mode ==1 && !isPanelShown)
		{
			isPanelShown = true;

			lockedLabel.SetActive(false);
			deadCamera.gameObject.SetActive(true);
			Pause_Panel.gameObject.SetActive(false);
			Every_Panel.gameObject.SetActive(false);
			Speed_Panel.gameObject.SetActive(false);
			telescope.SetActive(false);
			Dead_Panel.gameObject.SetActive(true);
			Succes_Panel.gameObject.SetActive(false);
			GlobalScripts.inShowFlag = false;

			if(cMainCamera.transform!=null)
			{
				cMainCamera.gameObject.SetActive(false);
			}
			
			
			
			GlobalScripts.focusShowflag = true;
			
			if(GlobalScripts.CurrLevelIndex == 2 || GlobalScripts.CurrLevelIndex == 3)
			{
				timeGuyFlag = false;
			}	
			
		}
		
		// Success also waits on isPanelShown, so it cannot open while a pause or dead panel is
		// showing. The guard makes the index increment below happen once: finishing level 1 moves
		// CurrLevelIndex to 2, which Next_Level then stores. Level 4 shows the final panel and
		// keeps its index.
		if(GlobalScripts.Levelsuccesflag && !isPanelShown)
		{
			isPanelShown = true;
			
			if(playerController)
			{
				playerController.Active = false; //disable input for clicks and camera movement
			}
			
			Screen.lockCursor = false;
			
			Time.timeScale = 0f;
			Every_Panel.gameObject.SetActive(false);
			Speed_Panel.gameObject.SetActive(false);
			GlobalScripts.inShowFlag = false;
			telescope.SetActive(false);
			
			if(GlobalScripts.CurrLevelIndex == 4)
			{
				LastCompleate_Panel.gameObject.SetActive(true);
			}
			else
			{
				Succes_Panel.gameObject.SetActive(true);
				
				GlobalScripts.CurrLevelIndex++;
			}
			
			

            if (GlobalScripts.soundBool) AudioListener.volume = 0f;          
			
			GlobalScripts.focusShowflag = true;
		}
		
		if(GlobalScripts.gameState == GlobalScripts.GameState.GamePlaying)
		{
			// Counts down only while GamePlaying. At zero, Mode 1 is set here, and the dead block
			// earlier in Update opens the dead panel on the next frame.
			if(timeLimit[GlobalScripts.CurrLevelIndex] <= 0f)
			{
				GlobalScripts.Mode = 1;
				timeAudioSource.Stop();
				isTimeAudio = false;
			}
			else
			{
				// In the last 10 seconds the alpha falls by 2 per second, reaching 0 after 0.5
				// seconds and wrapping to 1, so the label blinks twice a second. isTimeAudio makes
				// TimeLimitSound start just once.
				if(timeLimit[GlobalScripts.CurrLevelIndex] <= 10f)
				{
					fadeTimer = Mathf.Max(fadeTimer - Time.deltaTime * 2f, 0f);
					
					if(fadeTimer == 0f)
					{
						fadeTimer = 1f;
						
					}
					timeColor.a = fadeTimer;
					timeUILabel.color = timeColor;
					
					if(!isTimeAudio)
					{
						StartCoroutine(TimeLimitSound());
						isTimeAudio = true;
					}
				}
				
				timeLimit[GlobalScripts.CurrLevelIndex] -= Time.deltaTime;
				GetTimeString(timeLimit[GlobalScripts.CurrLevelIndex]);
			}
		}
	}

	public void enemyHealth()
	{
		// Fraction of total enemy health left: with 3 targets the total is 300, so 150 remaining
		// gives 0.5. With initEnemyCount 0 the divisor is 0, giving NaN or infinity as a float
		// result.
		enemy_healthbar.fillAmount = (float)GlobalScripts.currEnemyHealth / (GlobalScripts.initEnemyCount*100);
		
	}
	
	/// <summary>
	/// Plays the clip three times, one second apart. WaitForSeconds uses scaled time, so a
	/// timeScale of 0 holds it between plays.
	/// </summary>
	IEnumerator TimeLimitSound()
	{
		for (int i = 0; i < 3; i++)
		{
			timeAudioSource.Play();
			yield return new WaitForSeconds(1f);
		}
	}
	
	
	/// <summary>
	/// Reverses what the pause block in Update did; clearing isPanelShown lets Update open a panel
	/// again.
	/// </summary>
	public void Resume_Button()
	{
	    if (GlobalScripts.soundBool) AudioListener.volume = 1f;
			
		isPanelShown = false;	
		
		enemyIndicator.IndiCatDontShowFlag = true;
		GlobalScripts.inShowFlag = true;
		GlobalScripts.Mode = 0;
		Time.timeScale = 1f;
		telescope.SetActive(true);
		
		if(playerController)
		{
			playerController.Active = true;
		}
		
		Pause_Panel.SetActive(false);
		
		radarSystem.SetActive(true);
		Every_Panel.gameObject.SetActive(true);
		Speed_Panel.gameObject.SetActive(true);
		
	}
	
	/// <summary>
	/// Loading a scene does not reset Time.timeScale, so it is set back to 1 before leaving a
	/// frozen game.
	/// </summary>
	public void Main_Button()
	{
		Time.timeScale = 1f;
		GlobalScripts.Mode = 0;
		Application.LoadLevel("LevelSelect");
	}
	
	/// <summary>
	/// CurrLevelIndex was already advanced by the success block in Update. The PlayerPrefs key
	/// level_num keeps the highest index reached and is only ever raised.
	/// </summary>
	public void Next_Level()
	{
        if (GlobalScripts.soundBool) AudioListener.volume = 1f;
			
		Time.timeScale = 1f;
		GlobalScripts.Mode = 0;
		Succes_Panel.SetActive(false);
		Application.LoadLevel("AllLevels");
		
		if(GlobalScripts.CurrLevelIndex > PlayerPrefs.GetInt("level_num"))
		{
			PlayerPrefs.SetInt("level_num", GlobalScripts.CurrLevelIndex);
		}
		
	}

	/// <summary>
	/// GlobalScripts fields are static and survive the scene load, so the success and landing flags
	/// are cleared before reloading through the Loading scene.
	/// </summary>
	public void Replay_Button()
	{
			GlobalScripts.Levelsuccesflag = false;
			GlobalScripts.LanddingSuccesFlag = false;
			GlobalScripts.landdingfindFlag = false;
			if (GlobalScripts.soundBool) AudioListener.volume = 1f;
			Time.timeScale = 1f;
			Application.LoadLevel("Loading");		
	}
	
	public void Menu_Button()
	{
		Application.LoadLevel(0);
	}
	
	
	public void Showdead()
	{
	}
	
	/// <summary>
	/// Only sets Mode 2; the pause panel, mute and freeze happen in the next Update.
	/// </summary>
	public void StopFunc()
	{
		enemyIndicator.IndiCatDontShowFlag = false;
		Speed_Panel.gameObject.SetActive(false);
		GlobalScripts.Mode = 2;
	}
	
	/// <summary>
	/// Index must lie within SoundGun. Assigning the clip replaces whatever the source was playing.
	/// </summary>
	public void SoundFunc(int Index){
		audio.clip = SoundGun[Index];
		audio.Play();
	}
	
	public void StopSoundFunc(int Index){
		audio.clip = SoundGun[Index];
		audio.Stop();
	}
	
	/// <summary>
	/// Acts only when the requested state differs from the current one. The position is stored only
	/// when showing, so aktRingPos keeps the last ring after hiding. RingSign calls this every
	/// frame with the ring's visibility negated.
	/// </summary>
	public void ShowRingDir(Transform pos, bool show)
	{
		if(showRingDirection != show)
		{
			if(show)
			{
				aktRingPos = pos;
			}
			showRingDirection = show;
		}
	}
	
	
	public void RingPassed()
	{
		ringsRemaining--;
		// PlayOneShot leaves otherAudioSource.clip, the typing sound set in StartLevel, unchanged.
		otherAudioSource.PlayOneShot(ringPassedSound);
	}
	
	/// <summary>
	/// Leaves the level in GameReady with the main camera and HUD hidden until GamePlay turns them
	/// on.
	/// </summary>
	public void StartLevel()
	{
		cMainCamera.SetActive(false);

		GlobalScripts.playerOnTriggerGround = false;
		GlobalScripts.damage_player = 100f;
		GlobalScripts.landingBoxFlag = true;
		GlobalScripts.island_flag = false;
		GlobalScripts.Mode = 0;
		GlobalScripts.LevelTargetCount = 0;
		GlobalScripts.gameState = GlobalScripts.GameState.GameReady;
		GlobalScripts.playerOnLand = false;
		
		// The typing sound plays until GamePlay calls TypeSoundStop.
		otherAudioSource.clip = typeSound;
		otherAudioSource.Play();

		Every_Panel.gameObject.SetActive(false);
		pauseButton.SetActive(false);
		telescope.SetActive(false);
		
		radarSystem.SetActive(false);
				
		// Display is one-based and has no space: index 0 shows "Level1".
		levelLabel.text = "Level" + (GlobalScripts.CurrLevelIndex + 1).ToString();
		
		levels[GlobalScripts.CurrLevelIndex].SetActive(true);

		playerFlighter.ringIndicateArrow.SetActive(false);
		Speed_Panel.SetActive(false);
		GlobalScripts.useMissile = true;
		bulletButton.SetActive(false);
		missileButton.SetActive(false);
		bulletLimitLabel.text = bulletLimit[GlobalScripts.CurrLevelIndex].ToString();
		missileLimitLabel.text = missileLimit[GlobalScripts.CurrLevelIndex].ToString();
		


		uiLabel_other.text = GetBerif();
		
		
		// Levels 1 to 3 use fixed target counts of 3, 5 and 8. Levels 0 and 4 keep 0 and so count
		// Enemy-tagged objects below. RingCollision lowers LevelTargetCount as rings are passed.
		if(GlobalScripts.CurrLevelIndex == 0)
		{
		}
		else if(GlobalScripts.CurrLevelIndex == 1)
		{
			GlobalScripts.LevelTargetCount = 3;
		}
		else if((GlobalScripts.CurrLevelIndex == 2))
		{
			GlobalScripts.LevelTargetCount = 5;
		}
		else if((GlobalScripts.CurrLevelIndex == 3))
		{
			GlobalScripts.LevelTargetCount = 8;
		}
		else if((GlobalScripts.CurrLevelIndex == 4))
		{
			bulletButton.collider.enabled = false;
		}
		
		enemyIndicator.enabled = true;
		
		if(GlobalScripts.LevelTargetCount==0)
		{
			GlobalScripts.LevelTargetCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
		}
		
		
		
		// Snapshot of the starting count used by enemyHealth, at 100 health per target: 5 targets
		// give 500.
		GlobalScripts.initEnemyCount = GlobalScripts.LevelTargetCount;
		
		GlobalScripts.currEnemyHealth = GlobalScripts.initEnemyCount*100;
	}
	
	/// <summary>
	/// Briefing text for the pause panel and level start; indexes outside 0 to 4 get the last
	/// string.
	/// </summary>
	string GetBerif()
	{
		if(GlobalScripts.CurrLevelIndex == 0)
		{
			return "Welcome aboard son, you have full control of the aircraft.  There looks to be one enemy Jet in the skies at the moment.  Get this thing in the air and take him out. Hint: Go easy on the throttle at take off, we don’t want to end up in the sea.";
		}
		else if(GlobalScripts.CurrLevelIndex == 1)
		{
			return "Looking good son, were loaded and locked, let’s get back up there.  Radar says there are 3 on the way.  Make sure you’re ready for them.";
		}
		else if(GlobalScripts.CurrLevelIndex == 2){
			
			return "No time to rest, it looks like there are more on the way.  I don’t know where they are coming from but I’m sure I seen a Russian symbol on the last one we took down.  Let’s get back up there.";
			
		}
		else if(GlobalScripts.CurrLevelIndex == 3)
		{
			return "I know you need a break from this, it’s pretty intense.  But I’m afraid we have to get back up there.  We are the only aircraft left and sources say there are 8 on the way.  It’s been nice knowing you son.  This could be a one way mission.";
		}
		else if(GlobalScripts.CurrLevelIndex == 4)
		{
			return "Wow, great shooting!!..  I’m surprised we’re still alive to be honest. Well it looks like they have just 1 plane left but radar says it’s a little different from the others.  Be prepared.  Hint: this Jet is specialist.  It might take a lot to shoot this one down.";
		}
		
		return "An enemy aircraft is headed back to base, track its location so we can plan our next attack, do not engage unless engaged with first (player follows aircraft for short time before being shot at by defensive gunner ships and needs to destroy both of these plus plane was following.";
	}
	
	/// <summary>
	/// Keys 1 to 5 jump to levels 0 to 4 by reloading through the Loading scene. GetKey is true on
	/// every frame a key is held, and with several keys down the last matching check sets the
	/// index.
	/// </summary>
	void KeyboardInput()
	{
		if(Input.GetKey(KeyCode.Alpha1)) 
		{
			GlobalScripts.CurrLevelIndex = 0;
			Application.LoadLevel("Loading");
		}
		
		if(Input.GetKey(KeyCode.Alpha2)) 
		{
			GlobalScripts.CurrLevelIndex = 1;
			Application.LoadLevel("Loading");
		}
		
		if(Input.GetKey(KeyCode.Alpha3)) 
		{
			GlobalScripts.CurrLevelIndex = 2;
			Application.LoadLevel("Loading");
		}
		
		if(Input.GetKey(KeyCode.Alpha4)) 
		{
			GlobalScripts.CurrLevelIndex = 3;
			Application.LoadLevel("Loading");
		}
		
		if(Input.GetKey(KeyCode.Alpha5)) 
		{
			GlobalScripts.CurrLevelIndex = 4;
			Application.LoadLevel("Loading");
		}
		
	}
	
	/// <summary>
	/// Mode 1 makes Update show the dead panel on its next pass.
	/// </summary>
	public void GameOver()
	{
		GlobalScripts.Mode= 1;
	}
	
	/// <summary>
	/// Called from Update once Logo_time runs out. Switching to GamePlaying starts the timeLimit
	/// countdown and stops further calls from the GameReady block.
	/// </summary>
	public void GamePlay(){

		TypeSoundStop();
		GlobalScripts.gameState = GlobalScripts.GameState.GamePlaying;
		sprite_logo.gameObject.SetActive(false);
		Speed_Panel.SetActive(true);
		pauseButton.SetActive(true);
		if(radarSystem){
			radarSystem.SetActive(true);
		}
		telescope.SetActive(true);
		Every_Panel.gameObject.SetActive(true);
		cMainCamera.SetActive(true);
	}
	
	public void TypeSoundStop(){
		otherAudioSource.Stop();
		
		if(typeListener)
		{
			typeListener.SetActive(false);
		}
	}
	
	
}
