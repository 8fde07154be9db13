/// <summary>
/// The game's static state, shared by the menu, the HUD and the world scripts across scene loads.
/// </summary>
public static class GlobalScripts {

	public enum GameState { GameReady, GamePlaying }

	/// <summary>
	/// GameReady is the enum's first member, so it is gameState's value until code sets it; the
	/// tests expect GamePlaying once a level's briefing is over.
	/// </summary>
	public static GameState gameState;
	public static int Mode;
	public static int CurrLevelIndex;
	public static int LevelTargetCount;
	public static int initEnemyCount;
	public static int currEnemyHealth;
	public static float damage_player;
	public static float ruler_rot_Z;

	/// <summary>
	/// These two start true; every other field starts at its type's default. The test constructor
	/// restores this same state before each test.
	/// </summary>
	public static bool soundBool = true;
	public static bool Start_splash = true;
	public static bool timebombflag;
	public static bool inShowFlag;
	public static bool weelOpenflag;
	public static bool autoFalg;
	public static bool changGGFlag;
	public static bool weapOkLocked;
	public static bool focusShowflag;
	public static bool Levelsuccesflag;
	public static bool LanddingSuccesFlag;
	public static bool landdingfindFlag;
	public static bool landdingfindFlagExit;
	public static bool landingBoxFlag;
	public static bool useMissile;
	public static bool playerOnTriggerGround;
	public static bool playerOnLand;
	public static bool island_flag;
	public static bool altalixwater_Flag;
	public static bool ussflag;
}
