/*
 * Runs a 30-level game from one component: it loads and saves progress in PlayerPrefs, shows a
 * swipeable carousel of level panels, loads and tears down level prefabs, counts the score up
 * toward a goal of 100 and judges each level's star mission. UI buttons and static methods only
 * raise flags, and Update turns each flag into a one-shot handler that clears it again. Saved
 * values are read into static arrays, and BridgeDataBase then derives star totals, skill unlocks,
 * visible ball buttons and volumes from them. Start calls ResetValues first, then either rebuilds
 * defaults and opens the menu on a first run or resumes the last saved level in play. Carousel
 * motion is split into a sliding phase (SceneForward/SceneBack) and a settling phase
 * (sceneForwardFixed/sceneBackFixed) that shifts the five panel slots.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SceneScript : MonoBehaviour {

	/// <summary>
	/// Level prefabs indexed by level number. CallScene also instantiates index 30 after the last
	/// level, when invoke_next pushes LocalSceneNumber to 30 and the credits branch runs.
	/// </summary>
	public List<Transform> Scenes;
	/// <summary>
	/// Indices 1 and 2 are switched on for play and indices 3 to 5 for the menu, by invoke_restart,
	/// invoke_menu and _play.
	/// </summary>
	public List<GameObject> CanvasObjects;
	/// <summary>
	/// One button per level, indexed by level number. The focused level's button sits at scale 1.6
	/// and y -215, and its neighbours sit at scale 1 and y -230.
	/// </summary>
	public List<GameObject> LevelButtonsGameObject;
	/// <summary>
	/// The first four entries are shown or hidden from Db_Game_Skil[0..3], so at least four are
	/// needed.
	/// </summary>
	public List<GameObject> BallButtonsGameObject;
	public GameObject DestroyZoneGAmeObject;
	public Text scoreText;
	public Text LevelText;
	public Text nextText;
	public Text TotalStarText;
	public Toggle nextButton;
	/// <summary>
	/// Transition objects: [0] is used for going to the menu, [1] for the next level and [2] for a
	/// restart.
	/// </summary>
	public List<GameObject> LoadSceneAnimation;
	public GameObject MenuSceneCanvasGameObject;
	/// <summary>
	/// Thumbnail sprites indexed by level number (0 to 29) and used on the menu panels.
	/// </summary>
	public List<Sprite> SceneSprites;
	/// <summary>
	/// Five mission description sprites indexed by selectedMissionDescription (0 to 4). ResetValues
	/// and MissionButton loop over all five.
	/// </summary>
	public List<SpriteRenderer> MissionSprites;
	public GameObject MissionStar;
	/// <summary>
	/// [0] is activated by the downward freeze gesture and [1] by the upward remote gesture.
	/// </summary>
	public List<GameObject> RemoteAnimation;
	/// <summary>
	/// Hidden when the credits index 30 is loaded and re-shown for any real level. Null entries are
	/// skipped.
	/// </summary>
	public List<GameObject> CreditsClosedObjects;
	
	//SCORE CONTROL
	public static int score=0;
	/// <summary>
	/// The score value shown on screen, which steps toward score by one per frame. ResetValues sets
	/// it to -1 so that it differs from a score of 0 and the text refreshes right after a reset.
	/// </summary>
	private int currentScore=0;

	//BUTTON CONTROL
	public static int selectedBall=0;
	/// <summary>
	/// Next-button countdown state: the counter shows 3, 2, 1, and the value is the seconds left in
	/// the current tick. The finish flag stops the countdown from restarting once the button is
	/// shown.
	/// </summary>
	private bool nextButtonCounterActive=false;
	private int nextButtonCounter=3;
	private float nextButtonCounterValue=1f;
	private bool nextButtonCounterFinish=false;

	//SWIPE CONTROL
	public static bool panelModeActive=false;
	/// <summary>
	/// Raised while the menu carousel is moving or a swipe or level-button jump is being handled.
	/// It is cleared when a step settles and nothing else is pending.
	/// </summary>
	public static bool swipeEventActive=false;
	/// <summary>
	/// Set by OnMouseDrag and consumed (cleared) by GetSwipe in the same frame.
	/// </summary>
	private bool swipeActive=false;
	/// <summary>
	/// Set on release or by LevelButtonPressed. It switches GetSwipe into its momentum branch until
	/// swipeSpeed decays to 1 or below.
	/// </summary>
	private bool swipeStopActivite=false;
	private Vector2 swipeStartPosition;
	private Vector2 swipeStopPosition;
	/// <summary>
	/// "L" steps to a lower level, "R" to a higher one, and " " means no direction.
	/// </summary>
	private string swipeWay=" ";
	/// <summary>
	/// Straight-line swipe distance in screen pixels.
	/// </summary>
	private float swipeControl=0f;
	/// <summary>
	/// Extra slide speed added to the base rate of 12 units per second. It also speeds the scale
	/// and button animations.
	/// </summary>
	private float swipeSpeed;
	/// <summary>
	/// Index 0 holds the lower-numbered button of the pair being animated and index 1 the higher
	/// one. In a forward step these are the current and next buttons, and in a back step the
	/// previous and current ones.
	/// </summary>
	private static Vector3[] LevelButtonsPosition = new Vector3[2];
	private static Vector3[] LevelButtonsScale = new Vector3[2];
	/// <summary>
	/// Current level index: 0 to 29 for levels and 30 for the credits scene after the last level.
	/// </summary>
	public static int LocalSceneNumber=0;
	/// <summary>
	/// Level chosen by a level button, or -1 for none. Carousel steps stop when LocalSceneNumber
	/// reaches it.
	/// </summary>
	private static int TargetSceneNumber=-1;
	/// <summary>
	/// World position of the menu root. It moves in steps of 6 units, and the backup holds the
	/// position of the last settled slot.
	/// </summary>
	private Vector3 ScenePosition=new Vector3(0,0,0);
	private Vector3 ScenePositionBackUp=new Vector3(0,0,0);
	/// <summary>
	/// Cached scales of the five menu panel slots, so the animations can change x and y without
	/// reading the transforms back each frame.
	/// </summary>
	private Vector3[] SceneScale = new Vector3[5];
	/// <summary>
	/// False only after MenuPlay, which makes the next restart skip the load sound and animation
	/// and run at once.
	/// </summary>
	private static bool loadSceneRestart=true;
	
	//MENU SCENE CONTROL
	public Sprite[] MenuPanelSprite = new Sprite[2] ; 

	//SCENE CONTROL
	private static bool sceneRestartActive=false;
	/// <summary>
	/// The static flags can be raised by the static MenuPlay/MenuForward/MenuBack; the others are
	/// raised by instance button handlers or by SceneScaleUp.
	/// </summary>
	private static bool scenePlayActive=false;
	private static bool sceneForwardActive=false;
	private bool sceneNextActive=false;
	private bool sceneMenuActive=false;
	private static bool sceneBackActive=false;
	/// <summary>
	/// Press and release times for the in-game gesture. A gesture only counts if release follows
	/// press within 0.25 s.
	/// </summary>
	private bool swipeUpControlActive=false;
	private bool gameSwipeControlActive=false;
	private float swipeTime=0f;
	private float swipeUpTime=0f;

	/// <summary>
	/// Raised when a slide has covered its full 6 units, so that the matching Fixed method shifts
	/// the panel slots in the same MenuScene pass.
	/// </summary>
	private bool sceneForwardFixedActive=false;
	private bool sceneBackFixedActive=false;

	/// <summary>
	/// While true, the centre panel zooms in to start its level, and swipes and carousel steps are
	/// held off.
	/// </summary>
	private bool SceneScaleUpActive=false;

	//SAVED VALUES
	private string First_Start="FirstStart";
	/// <summary>
	/// PlayerPrefs keys. First_Start holds 0 until defaults have been written, then 100.
	/// </summary>
	private string Last_SceneNumber="LastSceneNumber";
	private string Options_Sound="OptionsSound";
	private string Options_Music="OptionsMusic";
	/// <summary>
	/// One PlayerPrefs key per level for the best score, stored -1 when locked and 0 when unlocked
	/// but not yet passed.
	/// </summary>
	private string[] Scene_TotalScor = {"SceneTotalScor_1","SceneTotalScor_2","SceneTotalScor_3","SceneTotalScor_4","SceneTotalScor_5",
		"SceneTotalScor_6","SceneTotalScor_7","SceneTotalScor_8","SceneTotalScor_9","SceneTotalScor_10",
		"SceneTotalScor_11","SceneTotalScor_12","SceneTotalScor_13","SceneTotalScor_14","SceneTotalScor_15",
		"SceneTotalScor_16","SceneTotalScor_17","SceneTotalScor_18","SceneTotalScor_19","SceneTotalScor_20",
		"SceneTotalScor_21","SceneTotalScor_22","SceneTotalScor_23","SceneTotalScor_24","SceneTotalScor_25",
		"SceneTotalScor_26","SceneTotalScor_27","SceneTotalScor_28","SceneTotalScor_29","SceneTotalScor_30"};
	/// <summary>
	/// One PlayerPrefs key per level for the earned star, stored as 0 or 1.
	/// </summary>
	private string[] Scene_Star = {"SceneStar_1","SceneStar_2","SceneStar_3","SceneStar_4","SceneStar_5",
		"SceneStar_6","SceneStar_7","SceneStar_8","SceneStar_9","SceneStar_10",
		"SceneStar_11","SceneStar_12","SceneStar_13","SceneStar_14","SceneStar_15",
		"SceneStar_16","SceneStar_17","SceneStar_18","SceneStar_19","SceneStar_20",
		"SceneStar_21","SceneStar_22","SceneStar_23","SceneStar_24","SceneStar_25",
		"SceneStar_26","SceneStar_27","SceneStar_28","SceneStar_29","SceneStar_30"};
	/// <summary>
	/// In-memory best scores, where -1 means locked, 0 means unlocked and 100 or more is a passing
	/// best score.
	/// </summary>
	public static int [] Db_Scene_TotalScor = new int[30];
	public static int [] Db_Scene_Star = new int[30];
	/// <summary>
	/// Stars as last loaded from PlayerPrefs. StarDeActive will not remove a star that is already
	/// saved here.
	/// </summary>
	public static int [] Db_Scene_Star_BackUp = new int[30];
	/// <summary>
	/// True for a level whose stored best score is above -1, that is, an unlocked level.
	/// </summary>
	public static bool [] Db_Scene_Active= new bool[30];
	/// <summary>
	/// Five unlock flags set from star thresholds in BridgeDataBase. Indices 0 to 3 control the
	/// ball buttons.
	/// </summary>
	public static int [] Db_Game_Skil = new int[5];
	private int Db_Options_Sound=0;
	private int Db_Options_Music=0;
	/// <summary>
	/// The instantiated level object, or null while the menu is up or after DestroyScene.
	/// </summary>
	public static GameObject LocalScene=null;
	public static int totalStarValue=0;
	/// <summary>
	/// Accumulator for the sum of passing level scores. It is reset to 0 right after being
	/// submitted to the leaderboard.
	/// </summary>
	private int Db_TotalScore=0;

	//GAME SKİL CONTROL
	private bool ControlActive_FREEZE=false;
	private bool ControlActive_REMOTE=false;

	//MISSION CONTROL
	public static int greenBlockCount=0,redBlockCount=0,ballCount=0,explosiveBoxCount=0;
	/// <summary>
	/// Per-level mission targets, compared against the static counters above.
	/// </summary>
	private int greenBlockValue=0,redBlockValue=0,ballCountValue=0,explosiveBoxValue=0;
	/// <summary>
	/// MissionSelect sets exactly one of these for levels 0 to 29, and MissionEvent checks them in
	/// this order.
	/// </summary>
	private bool greenBlockDuty=false,redBlockDuty=false,ballCountDuty=false,explosiveBoxDuty=false,greenRedBlockDuty=false;
	/// <summary>
	/// One-shot flag: MissionSelect runs once after each ResetValues.
	/// </summary>
	private bool missionSelectActive=true;
	/// <summary>
	/// Raised by TextAndControlScore while the score is 100 or more, and cleared by MissionEvent
	/// after one check.
	/// </summary>
	private bool missionEventActive=false;

	//MISSION DESCRITION
	private int selectedMissionDescription=0;
	/// <summary>
	/// Seconds left on the mission description. Values above 1 show it fully, and the last second
	/// fades it out.
	/// </summary>
	private bool missionDescriptionActive=false;
	private float missionDescriptionShowTime=0f;

	//CAMERA MENU
	private GameObject MenuMainGameObject=null;
	/// <summary>
	/// True while the carousel (or its zoom into a level) is shown. All gameplay updates in Update
	/// are gated on it being false.
	/// </summary>
	private bool  MenuSceneActive=true;
	/// <summary>
	/// Five panel slots: 2 is the centred level, 1 and 3 are its neighbours, and 0 and 4 lie off
	/// screen. Slot i sits at x = (i - 2) * 6 relative to the menu root.
	/// </summary>
	private GameObject[] MenuSceneGameObject = new GameObject[5];

	//GOOGLE PLAY GAMES
	public GooglePlaygameScript googlePlayGame;

	/// <summary>
	/// Replaces each assigned reference with the matching component from the same GameObject.
	/// </summary>
	void OnEnable(){

		_target = _target.GetComponent<GameControlSoundsScript> ();
		_gtarget = _gtarget.GetComponent<GameDescriptionScript> ();
		_starget = _starget.GetComponent<SettingsScript> ();

	}

	//START
	void Start () {

		// Clears score, mission and swipe state before any level or menu is built.
		ResetValues ();

		// A missing key reads as 0, which means a first run or a run right after
		// ResetAllPlayerData. Writing 100 afterwards marks the defaults as done.
		if (PlayerPrefs.GetInt (First_Start, 0) == 0) {

			ResetDataBase ();
			PlayerPrefs.SetInt (First_Start, 100);
			invoke_menu ();

		} else {

			LoadDataBase ();
			// Returning players skip the menu and go straight into the last saved level.
			CallScene (LocalSceneNumber);
			MenuSceneActive = false;

		}

		//Achievement İlk Oyun
		googlePlayGame.UnlockAchievement("ACHIEVEMENT_FIRST_GAME_ID");

	}
	
	//GALACTİC TİME
	void Update () {

		//CLİCK SOUND
		_click ( _clickActive );
		//OTHER SCENES CONTROLCLICK
		_restart ( sceneRestartActive && LocalSceneNumber < 30 );
		// A button press only raises a flag, and the matching handler runs here on the next frame
		// and clears it. Restart and next are ignored while the credits index 30 is loaded.
		_next ( sceneNextActive && LocalSceneNumber < 30 );
		_menu ( sceneMenuActive );
		_play ( scenePlayActive );

		//SCORE CONTROL
		TextAndControlScore(score!=currentScore && !MenuSceneActive && LocalSceneNumber < 30);

		//NEXT LEVEL BUTTON COUNTER
		NextButtonCounter(nextButtonCounterActive && !nextButtonCounterFinish && !MenuSceneActive && LocalSceneNumber < 30);

		//MISSION STATE
		MissionSelect(missionSelectActive && !MenuSceneActive && LocalSceneNumber < 30);
		// Runs after TextAndControlScore in the same frame, and that method raises
		// missionEventActive once the score reaches 100.
		MissionEvent (missionEventActive && !MenuSceneActive && LocalSceneNumber < 30);

		//MISSION DESCRIPTION
		MissionDescriptionAnimateEvent (missionDescriptionActive && !MenuSceneActive && LocalSceneNumber < 30);

		//GAME VIEW SWIPE CONTROL
		GameSwipeControl (gameSwipeControlActive && !MenuSceneActive && LocalSceneNumber < 30);

		//MENU
		MenuScene (MenuSceneActive);

	}


	/// <summary>
	/// Two independent cases: a menu swipe, and an in-game freeze/remote gesture, which needs at
	/// least one of those skills unlocked.
	/// </summary>
	void OnMouseDown(){

		//Menu Swipe Control Down
		if ( MenuSceneActive && InfoScript.SceneSwipeTouchActive) {

			// Drops any pending level-button target so that a fresh swipe is not stopped early at
			// it.
			TargetSceneNumber = -1;

			swipeSpeed = 0;
			swipeStartPosition = Input.mousePosition;
		
			swipeActive = false;
			swipeStopActivite = false;

		}

		//Swipe Control Activite
		if (!MenuSceneActive && (ControlActive_FREEZE || ControlActive_REMOTE) && !TouchScript.TouchUseAtTarget) {

			swipeStartPosition = Input.mousePosition;


			// Both times are zeroed, then the press time is recorded, so the release time must be
			// set later before the 0.25 s test means anything.
			swipeUpTime = swipeTime = 0;
			swipeTime = Time.time;
			gameSwipeControlActive = false;
			swipeUpControlActive = false;

		}

	}
		
	/// <summary>
	/// Each drag frame refreshes the end point. In the menu it also sets swipeActive so that
	/// GetSwipe re-evaluates the distance that frame.
	/// </summary>
	void OnMouseDrag(){

		//Menu Swipe Control Drag
		if ( MenuSceneActive && InfoScript.SceneSwipeTouchActive) {

			swipeStopPosition = Input.mousePosition;

			swipeActive = true;
			swipeEventActive = true;

		}

		if (!MenuSceneActive && (ControlActive_FREEZE || ControlActive_REMOTE) && !TouchScript.TouchUseAtTarget) {

			swipeStopPosition = Input.mousePosition;

			swipeUpTime = Time.time;
			gameSwipeControlActive = true;

		}

	}

	/// <summary>
	/// Release either starts menu momentum or completes the in-game gesture for GameSwipeControl to
	/// judge.
	/// </summary>
	void OnMouseUp(){

		//Menu Swipe Control Up
		if ( MenuSceneActive && InfoScript.SceneSwipeTouchActive) {

			swipeStopPosition = Input.mousePosition;

			swipeActive = true;
			swipeStopActivite = true;
		
		} else if (!MenuSceneActive && (ControlActive_FREEZE || ControlActive_REMOTE) && !TouchScript.TouchUseAtTarget) {

			swipeStopPosition = Input.mousePosition;

			swipeUpTime = Time.time;
			gameSwipeControlActive = true;
			swipeUpControlActive = true;

			// The three _gtarget triggers run on every release that is not a menu swipe.
			_gtarget.Trigger_3 ();
			_gtarget.Trigger_6 ();
			_gtarget.Trigger_10 ();

		} else {
		
			_gtarget.Trigger_3 ();
			_gtarget.Trigger_6 ();
			_gtarget.Trigger_10 ();
		
		}

	}

	//Game Swipe Control
	private void GameSwipeControl(bool active){

		// Runs every frame while a gesture is pending, whether it was started by a drag or by a
		// release.
		if (!active)
			return;

		// A release more than 0.25 s after the press cancels the gesture and clears all its state.
		if (swipeUpControlActive == true && swipeUpTime - swipeTime > 0.25f) {

			swipeUpControlActive = false;
			gameSwipeControlActive = false;
			swipeUpTime = swipeTime = 0;
			return;

		}
		
		// A fast swipe needs more than 100 px within 0.25 s. For example, a press at 5.00 s,
		// release at 5.20 s and a 150 px downward move triggers freeze, while the same move upward
		// triggers remote.
		if ((swipeStartPosition - swipeStopPosition).magnitude > 100 && (swipeUpTime - swipeTime) < 0.25f){

			// Screen y grows upward, so start.y > stop.y means the finger moved down.
			if (swipeStartPosition.y > swipeStopPosition.y && ControlActive_FREEZE && !NoneMetalObjectsScript.FreezeActiveOnRemote ) {

				_target.Freeze ();
				NoneMetalObjectsScript.FreezeActiveOnRemote = true;
				RemoteAnimation[0].SetActive(true);
				// Using freeze costs 10 points, which can push the score back under 100 and cancel
				// the next-button countdown.
				score -=10;

			} else if (swipeStartPosition.y < swipeStopPosition.y && ControlActive_REMOTE && !BombScript.bomb) {

				BombScript.bomb = true;
				RemoteAnimation[1].SetActive(true);

			}

			// Gesture state is cleared 0.25 s later, whether or not either branch fired.
			Invoke ("FREEZE_REMOTE_EVENT", 0.25f);

		}

	}

	/// <summary>
	/// Clears the freeze and remote flags and all gesture timing, and sets this object's layer to
	/// 11.
	/// </summary>
	void FREEZE_REMOTE_EVENT(){
	
		gameObject.layer = 11;
		NoneMetalObjectsScript.FreezeActiveOnRemote = false;
		BombScript.bomb = false;
		swipeUpControlActive=false;
		gameSwipeControlActive = false;
		swipeUpTime = swipeTime = 0;

	}

	//DataBase Control

	private void ResetDataBase(){
		
		// Writes defaults: last level 0, music and sound at 1, every level locked (-1) with no
		// star, then level 0 unlocked at 0.
		int counter = 0;

		ClearDataBaseValues ();

		PlayerPrefs.SetInt (Last_SceneNumber, 0);
		PlayerPrefs.SetInt (Options_Music, 1);
		PlayerPrefs.SetInt (Options_Sound, 1);

		for (counter = 0; counter < 30; counter++) {
			
			PlayerPrefs.SetInt (Scene_TotalScor [counter], -1);
			PlayerPrefs.SetInt (Scene_Star [counter], 0);

		}

		PlayerPrefs.SetInt(Scene_TotalScor[0],0);
		PlayerPrefs.Save ();

		// The description helper is enabled and reset before LoadDataBase, whose enabled check
		// decides whether it reloads too.
		_gtarget.gameObject.SetActive (true);
		_gtarget.enabled = true;
		_gtarget.ResetDataBase ();

		LoadDataBase ();

	}

	/// <summary>
	/// Writes the in-memory values, then reloads them so derived state is rebuilt. This also copies
	/// the current stars into the backup, making them permanent.
	/// </summary>
	private void SaveDataBase(){
	
		int counter = 0;
	
		PlayerPrefs.SetInt (Last_SceneNumber, LocalSceneNumber);
		PlayerPrefs.SetInt (Options_Music, Db_Options_Music);
		PlayerPrefs.SetInt (Options_Sound, Db_Options_Sound);
	
		for (counter = 0; counter < 30; counter++) {
		
			PlayerPrefs.SetInt (Scene_TotalScor [counter], Db_Scene_TotalScor [counter]);
			PlayerPrefs.SetInt (Scene_Star [counter], Db_Scene_Star[counter]);
		
		}
	
		LoadDataBase ();

	}

	private void LoadDataBase(){

		// Clearing first matters because BridgeDataBase adds to totalStarValue. Without it, every
		// reload would count the stars again.
		ClearDataBaseValues ();

		int counter = 0;
	
		// Defaults match the first-run values: level 0, sound on, locked levels and no stars.
		LocalSceneNumber = PlayerPrefs.GetInt (Last_SceneNumber, 0);
		Db_Options_Music = PlayerPrefs.GetInt (Options_Music, 1);
		Db_Options_Sound = PlayerPrefs.GetInt (Options_Sound, 1);
	
		for (counter = 0; counter < 30; counter++) {
		
			Db_Scene_TotalScor [counter] = PlayerPrefs.GetInt (Scene_TotalScor [counter], -1);
			Db_Scene_Star_BackUp[counter] = Db_Scene_Star [counter] = PlayerPrefs.GetInt (Scene_Star [counter], 0);

			// For example, a stored -1 gives a locked level, while 0 or 130 give an unlocked one.
			if (Db_Scene_TotalScor [counter] > -1) {
			
				Db_Scene_Active [counter] = true;
			
			} else {
			
				Db_Scene_Active [counter] = false;
			
			}

		}

		if (_gtarget.enabled) {

			_gtarget.LoadDataBase ();

		}
		
		// Turns the freshly loaded numbers into volumes, star text, skills and ball buttons.
		BridgeDataBase ();

	}

	private void ClearDataBaseValues(){
	
		// Also resets skill flags and hides the ball buttons, so only BridgeDataBase can turn them
		// back on.
		LocalSceneNumber=0;
		Db_Options_Sound=0;
		Db_Options_Music=0;
		
		for (int counter=0; counter < 30; counter++) {
			
			Db_Scene_TotalScor [counter] = 0;
			Db_Scene_Star_BackUp[counter] = Db_Scene_Star [counter] = 0;
		}

		totalStarValue=0;

		for (int counter = 0; counter < 5; counter++) {

			Db_Game_Skil [counter] = 0;

		}

		//BALLS BUTTON INIT
		for (int counter = 0; counter < 4; counter++) {
		
			BallButtonsGameObject [counter].SetActive (false);
		
		}

		ControlActive_REMOTE = false;
		ControlActive_FREEZE = false;

	}

	private void BridgeDataBase(){

		//Sounds Settings
		_target.SetVolume (true, Db_Options_Music);
		// The first argument selects music when true and sound when false, matching SetSoundData.
		_target.SetVolume (false, Db_Options_Sound);
		
		//Star Value Control
		for (int counter = 0; counter < 30; counter++) {

			// Stars are summed over all 30 levels. For example, 12 stars sets Db_Game_Skil[0] and
			// shows ball button 0 but does not yet unlock remote, which needs 15.
			totalStarValue += Db_Scene_Star [counter];

			// Only passing bests (100 or more) count toward the total score, so locked (-1) and
			// unlocked-but-unpassed (0) levels add nothing.
			if (Db_Scene_TotalScor [counter] > 99) {

				Db_TotalScore += Db_Scene_TotalScor [counter];

			}

		}

		TotalStarText.text = totalStarValue.ToString();

		//Tol Score Süper Nova
		googlePlayGame.AddScoreToLeaderBoard ("LEADERBOARD_TOTAL_SCORE_ID", Db_TotalScore);
		// Zeroed after submission so the next bridge sums from scratch.
		Db_TotalScore = 0;

		if (totalStarValue > 0) {

			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_1_STAR_ID");

		}

		if (totalStarValue > 9) {

			Db_Game_Skil [0] = 1;
			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_10_STARS_ID");

		}

		// 15 stars turns on the upward remote gesture. 20 stars sets the same flag again and
		// unlocks skill index 2.
		if (totalStarValue > 14) {

			Db_Game_Skil [1] = 1;
			ControlActive_REMOTE = true;
			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_15_STARS_ID");
		
		}

		if (totalStarValue > 19) {

			Db_Game_Skil [2] = 1;
			ControlActive_REMOTE = true;
			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_20_STARS_ID");
		
		} 

		// 25 stars turns on the downward freeze gesture and sets index 4, which has no ball button
		// since only indices 0 to 3 are checked below.
		if (totalStarValue > 24) {

			Db_Game_Skil [4] = 1;
			ControlActive_FREEZE = true;
			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_25_STARS_ID");

		} 

		// At 30 stars skill index 3 is set, so the fourth ball button appears last.
		if (totalStarValue > 29) {

			Db_Game_Skil [3] = 1;
			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_30_STARS_ID");

		} 

		//Ball Button Activite
		for (int counter = 0; counter < 4; counter++) {

			// The visibility of each of the four ball buttons follows its skill flag, which keeps
			// it consistent after every reload.
			if (Db_Game_Skil [counter] == 1) {

				BallButtonsGameObject [counter].SetActive (true);

			} else {

				BallButtonsGameObject [counter].SetActive (false);

			}

		}

		if (_gtarget.enabled) {

			_gtarget.ControlDatabase ();

		}

	}

	private void _restart (bool active){

		if ( !active)
			return;
		
		// The normal restart plays the load sound and restart animation, then swaps scenes after
		// 0.1 s. After MenuPlay it swaps immediately.
		if (loadSceneRestart) {
		
			_target.LoadScene ();
		
			LoadSceneAnimation[2].SetActive(true);
			Invoke ("invoke_restart",  0.1f);
		
		} else {
		
			Invoke ("invoke_restart",  0f);
		
		}

		sceneRestartActive = false;

	}

	private void _next (bool active){

		if ( !active)
			return;

		// The 0.5 s delay lets the transition animation play before invoke_next replaces the
		// level.
		_target.LoadScene ();

		LoadSceneAnimation[1].SetActive(true);
		Invoke ("invoke_next", 0.5f);
		
		sceneNextActive = false;	

	}

	private void _menu (bool active){

		if ( !active)
			return;

		// Same pattern as _next: sound, animation, then the menu is built after 0.5 s.
		_target.LoadScene ();
		
		LoadSceneAnimation[0].SetActive(true);
		Invoke ("invoke_menu", 0.5f);
		
		sceneMenuActive = false;

	}

	private void _play(bool active){

		if (!active)
			return;
		
		
		// The menu only holds levels 0 to 29, so the credits index is pulled back to the last
		// level.
		if (LocalSceneNumber == 30) {

			LocalSceneNumber = 29;

		}

		if (CanvasObjects [3] != null) {
			
			CanvasObjects [3].SetActive (false);
			CanvasObjects [4].SetActive (false);
			CanvasObjects [5].SetActive (false);
			
			// Shrinks the focused level button back to its play size before the zoom starts.
			LevelButtonsGameObject [LocalSceneNumber].transform.localScale = new Vector3 (1, 1, 1);
			LevelButtonsGameObject [LocalSceneNumber].transform.localPosition = new Vector3 (LevelButtonsGameObject [LocalSceneNumber].transform.localPosition.x, -230, 0);
			
		}

		// ResetValues clears SceneScaleUpActive, so the zoom flag must be set after it.
		// MenuSceneActive stays true so that MenuScene keeps running the zoom, which then requests
		// the restart that loads the level.
		ResetValues ();
		MenuSceneActive = true;
		SceneScaleUpActive = true;
		scenePlayActive = false;

	}

	/// <summary>
	/// Static so that the static MenuForward, MenuBack and MenuPlay can request a click sound.
	/// </summary>
	private static bool _clickActive = false;
	/// <summary>
	/// Plays the click and closes the settings panel once per request.
	/// </summary>
	private void _click(bool active){
		
		if (!active)
			return;
		
		_target.PlayClick ();
		_starget.SettingsPanelOff ();
		_clickActive = false;

	}

	void invoke_restart(){

		// Removes whichever is present: the menu root if panel mode is on, otherwise the current
		// level.
		DestroyScene ();

		// Levels are instantiated at ScenePosition, so it is reset to the origin after any
		// carousel sliding.
		ScenePosition.Set (0, 0, 0);
		ScenePositionBackUp = ScenePosition;
	
		CanvasObjects [1].SetActive (true);
		CanvasObjects [2].SetActive (true);
		DestroyZoneGAmeObject.SetActive (true);
	
		CallScene (LocalSceneNumber);
	
		nextButton.gameObject.SetActive (false);
		
		ResetValues ();
		
		// Restores the default so that the next restart plays its load animation again.
		loadSceneRestart = true;
		MenuSceneActive = false;

		iascript.ShowinterstitialAd ();

	}

	void invoke_next(){

		iascript.ShowinterstitialAd ();

		// A new best is stored. The next level is then unlocked (set to 0) unless it already holds
		// a passing score. For example, finishing level 4 with 130 over a best of 110 stores 130
		// and turns level 5's -1 into 0, while a level 5 best of 120 is kept.
		if (score > Db_Scene_TotalScor [LocalSceneNumber]) {
		
			Db_Scene_TotalScor [LocalSceneNumber] = score;
			
			// The < 29 test keeps the unlock write inside the 30-entry array.
			if (LocalSceneNumber < 29 && Db_Scene_TotalScor [LocalSceneNumber + 1] < 100) {
			
				Db_Scene_TotalScor [LocalSceneNumber + 1] = 0;
			
			}
		
		}

		DestroyScene ();
		// The increment comes before saving so that the new level becomes the resume point. After
		// level 29 the index becomes 30 and CallScene runs the credits branch.
		LocalSceneNumber++;
		SaveDataBase ();
		CallScene (LocalSceneNumber);

		ResetValues ();

	}
	
	void invoke_menu(){

		// DestroyScene runs before panelModeActive is set, so it removes the level rather than a
		// menu root.
		iascript.ShowinterstitialAd ();

		DestroyScene ();

		ScenePosition.Set (0,0,0);
		ScenePositionBackUp = ScenePosition;
		// Marks the menu root as the object the next DestroyScene should remove.
		panelModeActive = true;

		if (LocalSceneNumber == 30) {

			LocalSceneNumber = 29;

		}

		// ResetValues runs before building the carousel, because it resets the level-button
		// targets the carousel animations start from.
		ResetValues ();
		CallMenuScene (LocalSceneNumber);
	
		CanvasObjects [1].SetActive (false);
		CanvasObjects [2].SetActive (false);
		DestroyZoneGAmeObject.SetActive (false);
	
		CanvasObjects [3].SetActive (true);
		CanvasObjects [4].SetActive (true);
		CanvasObjects [5].SetActive (true);
		
		// Enlarges the focused level's button to the menu's highlighted size.
		LevelButtonsGameObject [LocalSceneNumber].transform.localScale = new Vector3 (1.6f, 1.6f, 1);
		LevelButtonsGameObject [LocalSceneNumber].transform.localPosition = new Vector3 (LevelButtonsGameObject [LocalSceneNumber].transform.localPosition.x, -215, 0);

		MenuSceneActive = true;

		// The banner appears 0.5 s after the menu opens, and CallScene hides it again when a level
		// loads.
		Invoke("BannerViewShowUpAtTime",0.5f);
	}

	//Banner AD Showup At Time
	public BannerViewScript bvscript;
	/// <summary>
	/// Invoked by name from invoke_menu.
	/// </summary>
	void BannerViewShowUpAtTime(){
		
		bvscript.ShowBannerView();
	
	}

	//Video AD Showup At Time
	public InterstitialAdScript iascript;

	private void TextAndControlScore(bool active){

		if (!active)
			return;
		
		// Moves one point per frame. For example, after a jump from 0 to 40 the display counts
		// from -1 up to 40 over 41 frames.
		if (score > currentScore) {
			
			currentScore++;
			
		} else if (score < currentScore) {
			
			currentScore--;
			
		}

		// Below 100 the unsaved star is withdrawn and the finish flag is cleared. At 100 or more
		// the mission is rechecked this frame.
		if (score < 100) {

			nextButtonCounterFinish = false;
			StarDeActive ();
		
		} else{ 

			missionEventActive = true; //!!! Too Important
			
		}

		// The goal shown is fixed at 100, the same threshold used for the countdown and for
		// passing scores.
		scoreText.text = "Score: " + currentScore + "/ 100";

		if (!nextButtonCounterFinish) {
			
			// The countdown starts on the first frame the score reaches 100. It resets to 3 with a
			// full one-second tick and plays the tick sound.
			if (score > 99 & !nextButtonCounterActive) {
			
				nextButtonCounterActive = true;
				nextButtonCounter=3;
				nextButtonCounterValue = 1f;
				nextText.gameObject.SetActive(true);
				_target.TimeCounter ();

			}
			
			// Falling back under 100 cancels the countdown and hides the next button, even one
			// already shown, because the finish flag was just cleared above.
			if (score < 100) {
				
				nextButtonCounterActive = false;
				nextButton.gameObject.SetActive (false);
				nextText.gameObject.SetActive(false);
			}
			
		}

	}

	private void NextButtonCounter(bool active){

		if (!active)
			return;

		// The tick value drains by frame time. Each time it runs out, the counter drops, so 3, 2,
		// 1 show for about a second each and the button appears after about 3 s.
		if (nextButtonCounterValue > 0) {
			
			nextButtonCounterValue -= Time.deltaTime;
			
		} else {
			
			nextButtonCounterValue = 1f;
			if (nextButtonCounter > 1) {
				
				nextButtonCounter--;
				_target.TimeCounter ();
				
			} else {
				
				nextText.gameObject.SetActive(false);
				nextButton.gameObject.SetActive(true);
				nextButtonCounterFinish = true;
				nextButtonCounterActive=false;
				nextButtonCounter=3;
				nextButtonCounterValue = 1f;
			
				// Shown once, when the next button becomes clickable.
				_gtarget.ShowDescription(5); //Next Button Is Active And Ready To Click!..

				return;
				
			}
			
		}

		nextText.text = nextButtonCounter.ToString();
	
	}

	private void MissionSelect(bool active){

		if (!active)
			return;
		
		// Restores the star display on a level whose star was already earned.
		if (Db_Scene_Star [LocalSceneNumber] == 1) {

			MissionStar.SetActive (true);

		}

		//Mission Stater
		
		if (LocalSceneNumber == 0) {

			// Each level sets one duty and its target. selectedMissionDescription then picks the
			// sprite: 0 for exact green count, 1 for ball limit, 2 for no red, 3 for no explosive
			// box, and 4 for the combined green and red mission on level 29.
			greenBlockValue=30;
			greenBlockDuty = true;

			selectedMissionDescription = 0;
		
		} else if (LocalSceneNumber == 1) {
			
			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 2) {

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 3) {
			
			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 4) {

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 5) {
			
			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 6) { 

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 7) {
			
			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 8) {

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 9) {

			greenBlockValue=45;
			greenBlockDuty = true;

			selectedMissionDescription = 0;
		
		} else if (LocalSceneNumber == 10) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 11) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 12) {

			explosiveBoxValue = 1;
			explosiveBoxDuty = true;

			selectedMissionDescription = 3;
		
		} else if (LocalSceneNumber == 13) {

			explosiveBoxValue = 1;
			explosiveBoxDuty = true;

			selectedMissionDescription = 3;
		
		} else if (LocalSceneNumber == 14) {

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 15) {

			greenBlockValue=35;
			greenBlockDuty = true;

			selectedMissionDescription = 0;
		
		} else if (LocalSceneNumber == 16) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 17) {

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 18) {

			greenBlockValue=40;
			greenBlockDuty = true;
			
			selectedMissionDescription = 0;
		
		} else if (LocalSceneNumber == 19) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 20) {

			greenBlockValue=40;
			greenBlockDuty = true;

			selectedMissionDescription = 0;
			
		} else if (LocalSceneNumber == 21) {
			
			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 22) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 23) {

			redBlockValue = 1;
			redBlockDuty = true;
			
			selectedMissionDescription = 2;
			
		} else if (LocalSceneNumber == 24) {
			
			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 25) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 26) {

			ballCountValue = 1;
			ballCountDuty = true;

			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 27) {

			redBlockValue = 1;
			redBlockDuty = true;

			selectedMissionDescription = 2;
		
		} else if (LocalSceneNumber == 28) {
			
			ballCountValue = 2;
			ballCountDuty = true;

			// Level 28 is the one ball mission that allows two.
			selectedMissionDescription = 1;
		
		} else if (LocalSceneNumber == 29) {

			// Level 29 needs exactly 137 green blocks and no red one.
			greenBlockValue=137;
			redBlockValue = 1;
			greenRedBlockDuty = true;

			selectedMissionDescription = 4;
		
		} 

		// Runs once after each ResetValues, so a restart or a new level selects afresh.
		missionSelectActive=false;

	}

	private void MissionEvent(bool active){
		if (!active)
			return;
		
		// The first duty set wins. StarActive and StarDeActive are both idempotent, so rechecking
		// on every score change is harmless.
		if (greenBlockDuty) {
			
			// Needs an exact match: with a target of 30, both 29 and 31 fail.
			if (greenBlockCount == greenBlockValue) {
				
				StarActive ();
				
			} else {
				
				StarDeActive ();
				
			}
			
		} else if (redBlockDuty) {
			
			// Passes only while no red block has been counted (a count below 1).
			if (redBlockCount < redBlockValue) {
				
				StarActive();
				
			} else {
				
				StarDeActive ();
				
			}
			
		} else if (ballCountDuty) {
			
			// Passes while the ball count is at most the target. For example, with a target of 1,
			// counts of 0 and 1 pass and 2 fails.
			if (ballCount < ballCountValue + 1) {

				StarActive();
				
			} else {
				
				StarDeActive ();
				
			}
			
		} else if (explosiveBoxDuty) {
			
			if (explosiveBoxCount < explosiveBoxValue) {
				
				StarActive();
				
			} else {
				
				StarDeActive ();
				
			}
			
		} else if (greenRedBlockDuty) {
			
			if (greenBlockCount == greenBlockValue && redBlockCount < redBlockValue) { 
				
				StarActive ();
				
			} else {
				
				StarDeActive ();
				
			}
			
		} 
		
		// Cleared so that the check repeats only when TextAndControlScore raises the flag again.
		missionEventActive = false;
	}

	private void StarActive(){
			
		// Returns early so that the star sound plays only once per earn.
		if (Db_Scene_Star[LocalSceneNumber] == 1)
			return;

		// Kept in memory only. It reaches PlayerPrefs through SaveDataBase when invoke_next
		// advances.
		Db_Scene_Star[LocalSceneNumber]=1;
		MissionStar.SetActive(true);
		_target.GetStar();
	
	}
		
	private void StarDeActive(){

		// Index 30 would fall outside the 30-entry arrays. A star already saved in the backup is
		// never removed.
		if (LocalSceneNumber == 30 || Db_Scene_Star_BackUp[LocalSceneNumber] == 1)
			return;
		
		Db_Scene_Star[LocalSceneNumber]=0;
		MissionStar.SetActive(false);

	}

	//Mission Description Animate Ani
	private void MissionDescriptionAnimateEvent(bool active){

		if (!active)
			return;

		// Above 1 s the sprite stays opaque, and below that its alpha equals the remaining time.
		// For example, 3 s from MissionButton gives 2 s fully shown and then a 1 s fade.
		if (missionDescriptionShowTime > 1) {
		
			missionDescriptionShowTime -= Time.deltaTime;

		} else if(missionDescriptionShowTime > 0) {

			missionDescriptionShowTime -= Time.deltaTime;
			MissionSprites [selectedMissionDescription].color = new Color (1, 1, 1, missionDescriptionShowTime);

		} else {
		
			MissionSprites [selectedMissionDescription].gameObject.SetActive (false);

			missionDescriptionActive = false;
			// Hidden and disarmed. The 5 left here is overwritten by the next MissionButton.
			missionDescriptionShowTime = 5;
		}

	}


	private void ResetValues(){

		//Scene Scale Up
		SceneScaleUpActive = false;

		//Scene Forward
		sceneForwardActive=false;
		sceneForwardFixedActive=false;
		
		//Scene Back
		sceneBackActive=false;
		sceneBackFixedActive=false;
		
		//Refresh Swipe
		swipeActive = false;
		swipeStopActivite = false;
		swipeEventActive = false;
		swipeSpeed=0;
		swipeWay=" ";
		TargetSceneNumber = -1;

		//Reset Score
		score=0;
		// -1 rather than 0 forces the first score text update, since score starts at 0.
		currentScore = -1;

		//Reset Button Counter Value
		nextButtonCounterFinish=false;

		//Level Buttons Value ...
		LevelButtonsScale[0] = LevelButtonsScale[1] = new Vector3(1,1,1);
		// Only the y values are reset. The level-button animations read and clamp these starting
		// values.
		LevelButtonsPosition[0].y = LevelButtonsPosition[1].y = -215;

		//Reset Mission
		greenBlockCount=0;
		redBlockCount=0;
		ballCount=0;
		explosiveBoxCount=0;
		
		greenBlockValue=0;
		redBlockValue=0;
		ballCountValue=0;
		explosiveBoxValue=0;
		
		greenBlockDuty=false;
		redBlockDuty=false;
		ballCountDuty=false;
		explosiveBoxDuty=false;
		greenRedBlockDuty=false;
		missionSelectActive=true;
		missionEventActive=false;
		
		//Mission Views
		selectedMissionDescription=0;
		missionDescriptionActive=false;
		missionDescriptionShowTime=0f;

		// Requires five mission sprites. Each is reset to fully opaque and hidden.
		for (int counter=0;counter<5;counter++){
			
			MissionSprites [counter].color = new Color (1, 1, 1, 1);
			MissionSprites[counter].gameObject.SetActive (false);

		}
		
		MissionStar.SetActive(false);
		// Withdraws any unsaved star for the current level.
		StarDeActive();

		//Click Passive
		_clickActive=false;

		//VortexEffect Vacum Reset
		VortexEffect.vortexActive = false;

	}

	private void DestroyScene(){

		//Destroy The MenuScene
		if (panelModeActive && MenuMainGameObject!=null) {
		
			panelModeActive= false;
			Destroy (MenuMainGameObject,  0f);
		
			//Destroy The LocalScene
		} else if(LocalScene!=null) {

			Destroy (LocalScene,  0f);
			// Stops the running level's sounds together with the level.
			_target._stopNow ();

		}

		// Unloads assets freed by the destruction and clears the static level reference.
		Resources.UnloadUnusedAssets ();
		LocalScene = null;

	}

	private void CallScene(int sceneNumber){
		
		bvscript.HideBannerView ();

		// Tested on LocalSceneNumber, which every caller passes as sceneNumber.
		if (LocalSceneNumber == 30) {

			foreach (GameObject _go in CreditsClosedObjects) {
			
				if (_go != null) {
				
					_go.SetActive (false);
				
				}
			
			}

			googlePlayGame.UnlockAchievement ("ACHIEVEMENT_ALL_STARS_ID");

		} else {
			
			foreach (GameObject _go in CreditsClosedObjects) {
				
				if (_go != null && _go.activeSelf==false) {
					
					_go.SetActive (true);
					
				}

			}

			// Shows the level 1-based: index 4 shows "Level: 5/30".
			LevelText.text = "Level: " + (sceneNumber + 1).ToString() + "/30";
			// After 0.5 s, _CallGameDescrition reads LocalSceneNumber as it is at that moment.
			Invoke ("_CallGameDescrition", 0.5f);

		}

		// Placed at ScenePosition, which invoke_restart resets to the origin first.
		LocalScene = Instantiate (Scenes [sceneNumber], ScenePosition, Quaternion.identity).gameObject;
			
	}

	//MENU SCENE
	private void CallMenuScene(int sceneNumber){
		
		

		LocalScene = null;
		// All panels are parented to this root, so moving the root slides the whole carousel.
		MenuMainGameObject = new GameObject ("MenuMainGameObject");
				
		// Offsets -2 to 2 fill slots 0 to 4 at x = offset * 6. For scene 0, slots 0 and 1 stay
		// null and levels 0, 1 and 2 sit at x 0, 6 and 12. For scene 29, slots 3 and 4 stay null.
		for (int counter = -2; counter < 3; counter++) {
						
			// Together with the next test, this keeps only level numbers from 0 to 29.
			if (sceneNumber + counter > 0 || sceneNumber + counter == 0) {
										
				if (sceneNumber + counter < 29 || sceneNumber + counter == 29) {
										
					MenuObjectSettings (sceneNumber + counter, counter + 2, new Vector3 (counter * 6, 0, 0));
										
				} else {
				

					MenuSceneGameObject [counter + 2] = null;
			
				}
						
			} else {
			

				MenuSceneGameObject [counter + 2] = null;
				
			}
						
		}
				
		// Tags mark each panel's place as left, centre or right, and sceneForwardFixed and
		// sceneBackFixed retag them after each shift.
		if (MenuSceneGameObject [1] != null) {
						
			MenuSceneGameObject [1].tag = "MenuLeft";
						
		}
				
		if (MenuSceneGameObject [2] != null) {
						
			// The centre panel starts at 0.5 and the others at 0.2. SceneForward and SceneBack
			// animate between these two sizes.
			SceneScale[2] = MenuSceneGameObject [2].transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			MenuSceneGameObject [2].tag = "MenuTop";
			
		}
				
		if (MenuSceneGameObject [3] != null) {
					
			MenuSceneGameObject [3].tag = "MenuRight";
						
		}
					
	}

	private void MenuObjectSettings(int sceneNumber,int  MenuSceneGameObjectNumber,Vector3 location){


		// Child layout relied on: 0 is the thumbnail image, 1 the frame image, 2 the best-score
		// text and 3 the star marker.
		MenuSceneGameObject[MenuSceneGameObjectNumber] = 
			Instantiate(MenuSceneCanvasGameObject,location,Quaternion.identity);

		MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(0).GetComponent<Image>()
			.sprite = SceneSprites[sceneNumber];
		// Parented before scaling so that the 0.2 scale is local to the root.
		MenuSceneGameObject[MenuSceneGameObjectNumber].transform.parent = MenuMainGameObject.transform;
		MenuSceneGameObject[MenuSceneGameObjectNumber].transform.localScale = new Vector3(0.2f,0.2f,1f);
		// Cached so that the slide and zoom animations start from the real scale.
		SceneScale[MenuSceneGameObjectNumber]=MenuSceneGameObject[MenuSceneGameObjectNumber].transform.localScale;
		
		// A starred level gets the first frame sprite and the star marker, an unlocked level the
		// same frame without the star, and a locked level the second frame sprite.
		if(Db_Scene_Star[sceneNumber]==1){
			
			MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(1).GetComponent<Image>().sprite=MenuPanelSprite[0];
			MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(3).gameObject.SetActive(true);
			
		}else if(Db_Scene_Active[sceneNumber]){
			
			MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(1).GetComponent<Image>().sprite=MenuPanelSprite[0];
			MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(3).gameObject.SetActive(false);
			
		}else{
			
			MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(1).GetComponent<Image>().sprite=MenuPanelSprite[1];
			MenuSceneGameObject[MenuSceneGameObjectNumber].transform.GetChild(3).gameObject.SetActive(false);
			
		}

		if (Db_Scene_TotalScor [sceneNumber] > 99) {

			GameObject goBestScore=MenuSceneGameObject [MenuSceneGameObjectNumber].transform.GetChild (2).gameObject;
			
			// Appends to the prefab's existing text, so for a best of 130 the text reads "BEST:
			// 130" when the prefab text is "BEST: ".
			goBestScore.GetComponent<Text> ().text += Db_Scene_TotalScor [sceneNumber].ToString();
			goBestScore.SetActive(true);

		} else {
		

			GameObject goBestScore=MenuSceneGameObject [MenuSceneGameObjectNumber].transform.GetChild (2).gameObject;
			
			// Reset to the label alone and hidden, for levels without a passing score.
			goBestScore.GetComponent<Text> ().text = "BEST: ";
			goBestScore.SetActive(false);

		}

		MenuSceneGameObject [MenuSceneGameObjectNumber].SetActive (true);

	}
	
	// GAME DESCRİPTİON 
	public GameDescriptionScript _gtarget;
	/// <summary>
	/// Target of the delayed Invoke in CallScene.
	/// </summary>
	private void _CallGameDescrition(){
	
		CallGameDescrition (LocalSceneNumber);
		
	}
	
	private void CallGameDescrition(int _sceneNumber){
		
		// Skipped while the description helper is disabled.
		if (!_gtarget.enabled)
			return;
		
		_gtarget.StartState (_sceneNumber);
		
	}
	
	///
	///Options Control
	///
	public GameControlSoundsScript _target;
	public SettingsScript _starget;

	public void SetSoundData(bool _select,int _set){

		// true selects music and false selects sound. Both keys are rewritten each time, and the
		// volume is applied at once.
		if (_select) {

			Db_Options_Music = _set;
			
		} else {
		
			Db_Options_Sound = _set;
		}

		PlayerPrefs.SetInt (Options_Music, Db_Options_Music);
		PlayerPrefs.SetInt (Options_Sound, Db_Options_Sound);
		_target.SetVolume (_select, _set);
		
	}

	public int GetSoundData(bool _select){

		// Same selector convention as SetSoundData.
		if (_select)
			return Db_Options_Music;
		else 
			return Db_Options_Sound;

	}

	public void ResetAllPlayerData(){
	
		// Zeroing the first-start key makes Start on the reloaded scene 0 run ResetDataBase.
		PlayerPrefs.SetInt (First_Start, 0);
		bvscript.DestroyBannerView ();
		SceneManager.LoadScene (0);

	}

	private void MenuScene(bool active){

		if (!active)
			return;

		// Swipe input is ignored while the zoom into a level runs.
		GetSwipe ((swipeActive || swipeStopActivite) && !SceneScaleUpActive);

		SceneScaleUp (SceneScaleUpActive);
		
		// Forward and back exclude each other. Each Fixed step runs in the same pass as the slide
		// that raised its flag.
		SceneForward (sceneForwardActive && !sceneForwardFixedActive && !SceneScaleUpActive && !sceneBackActive && !sceneBackFixedActive);
		sceneForwardFixed (sceneForwardFixedActive && !SceneScaleUpActive && !sceneBackActive && !sceneBackFixedActive);

		SceneBack (sceneBackActive && !sceneBackFixedActive && !SceneScaleUpActive && !sceneForwardActive && !sceneForwardFixedActive);
		sceneBackFixed (sceneBackFixedActive && !SceneScaleUpActive && !sceneForwardActive && !sceneForwardFixedActive);

	}

	private void GetSwipe(bool active){
	
		if (!active)
			return;
		
		// While dragging, the distance picks direction and speed. After release or a level-button
		// press, the momentum branch below runs.
		if (!swipeStopActivite) {
			
			swipeControl = (swipeStartPosition - swipeStopPosition).magnitude;
			
			// A finger moving right (start.x < stop.x) maps to "L", a step back to a lower level.
			if (swipeStartPosition.x - swipeStopPosition.x < 0) {//Right Way
				
				// Above 200 px the swipe adds speed of 5% of its length. For example, 300 px adds
				// 15 to the base rate of 12. Between 50 and 200 px a step runs at base speed, and
				// under 50 px nothing happens.
				if (swipeControl > 200) {
					
					swipeEventActive = true;

					// The button start values are set only when a back step is not already
					// running, so that an animation in progress is not reset.
					if (!sceneBackActive) {

						LevelButtonsScale[0] = new Vector3(1,1,1);
						LevelButtonsScale[1] = new Vector3(1.6f,1.6f,1);
						LevelButtonsPosition[0].y = -230f; 
						LevelButtonsPosition[1].y = -215f;

					}
					
					// A back step cannot start while a forward step is running.
					if (!sceneForwardActive) {
						
						sceneBackActive = true;
						
					}

					swipeSpeed = swipeControl*0.05f;
					swipeWay = "L";
					
				} else if (swipeControl > 50) {
					swipeEventActive = true;

					if (!sceneBackActive) {
						
						LevelButtonsScale[0] = new Vector3(1,1,1);
						LevelButtonsScale[1] = new Vector3(1.6f,1.6f,1);
						LevelButtonsPosition[0].y = -230f; 
						LevelButtonsPosition[1].y = -215f; 
						
					}

					if (!sceneForwardActive) {
						
						sceneBackActive = true;
						
					}
					
					swipeSpeed = 0;
					swipeWay = "L";
					
				}
				
			} else if (swipeStartPosition.x - swipeStopPosition.x > 0) {//Left Way
				
				// A finger moving left maps to "R", a step forward to a higher level, with the
				// same thresholds.
				if (swipeControl > 200) {
					
					swipeEventActive = true;

					if (!sceneForwardActive) {
						
						LevelButtonsScale[0] = new Vector3(1.6f,1.6f,1);
						LevelButtonsScale[1] = new Vector3(1,1,1);
						LevelButtonsPosition[0].y = -215f;
						LevelButtonsPosition[1].y = -230f;
						
					}
					
					if (!sceneBackActive) {
						
						sceneForwardActive = true;
						
					}

					
					swipeSpeed = swipeControl*0.05f;
					swipeWay = "R";
					
				} else if (swipeControl > 50) {
					
					swipeEventActive = true;

					if (!sceneForwardActive) {
						
						LevelButtonsScale[0] = new Vector3(1.6f,1.6f,1);
						LevelButtonsScale[1] = new Vector3(1,1,1);
						LevelButtonsPosition[0].y = -215f;
						LevelButtonsPosition[1].y = -230f;
						
					}
	
					if (!sceneBackActive) {
						
						sceneForwardActive = true;
						
					}

					
					swipeSpeed = 0;
					swipeWay = "R";
					
				}
				
			} else {
				
				// A swipe with no horizontal change clears the momentum state.
				swipeSpeed = 0;
				swipeStopActivite = false;
				swipeWay = " ";
			}
			
		} else {
			
			swipeEventActive = true;
			
			// Each frame of momentum re-raises the step flag, so a fast fling or a level-button
			// jump can chain several steps.
			if (swipeWay == "R") {
				
				sceneForwardActive = true;
				
			} else if (swipeWay == "L" && !sceneForwardActive) {
				
				sceneBackActive = true;
				
			}
			
			// Speed decays by a factor of fixedDeltaTime * 47.5 per frame, which is 0.95 at
			// Unity's default of 0.02. For example, 15 becomes 14.25, and so on until it reaches 1
			// or below and momentum stops.
			if (swipeSpeed > 1) {
				
				swipeSpeed *= Time.fixedDeltaTime * 47.5f;
				
			} else {
				
				swipeSpeed = 0;
				swipeStopActivite = false;
				swipeWay = " ";

			}
			
		}
		
		// Consumed each frame, so the drag branch needs a new OnMouseDrag.
		swipeActive = false;
	
	}


	private void SceneScaleUp(bool active){

		if (!active)
			return;

		// The centre panel grows by fixedDeltaTime per frame from 0.5 to 1, about 25 frames at
		// 0.02, while every other panel shrinks to 0.
		for (int counter = 0; counter < 5; counter++) {
	
			if (MenuSceneGameObject[counter] != null) {

				if (counter == 2) {
					
					if (SceneScale[counter].x < 1f) {
						
						SceneScale[counter].x += Time.fixedDeltaTime;
						SceneScale[counter].y = SceneScale[counter].x;
						
					} 
					
					// Once past 1, the zoom ends and the menu closes. The restart request then
					// loads the focused level on the next Update.
					if (SceneScale[counter].x > 1f) {
						
						SceneScale[counter].y = SceneScale[counter].x = 1;

						SceneScaleUpActive = false;
						MenuSceneActive = false;
						sceneRestartActive = true;

					}
					
				} else {
					
					if (SceneScale[counter].x > 0f) {
						
						SceneScale[counter].x -= Time.fixedDeltaTime;
						SceneScale[counter].y = SceneScale[counter].x;
						
					} 
					
					if (SceneScale[counter].x < 0f) {
						
						SceneScale[counter].y = SceneScale[counter].x = 0;
						
					}
					
				}
				
				MenuSceneGameObject[counter].transform.localScale = SceneScale[counter];
				
			}
			
		}

	}

	//Forward
	private void SceneForward(bool active){

		// Stops at the last level or on reaching a level-button target.
		if (!active || LocalSceneNumber == 29 || LocalSceneNumber == TargetSceneNumber) {
			
			// The busy flag is cleared only when no target, momentum or back step is pending.
			if (TargetSceneNumber == -1 && !swipeStopActivite && !sceneBackActive)
				swipeEventActive = false;
			
			sceneForwardActive=false; 
			return;
		}
		
		if (MenuMainGameObject != null) {

			sceneForwardLevelButton ();
			
			// The root slides left by (12 + swipeSpeed) * fixedDeltaTime per frame. At speed 0 and
			// 0.02 that is 0.24 units, so one 6-unit step takes 25 frames.
			if (ScenePosition.x > ScenePositionBackUp.x - 6) {
			
				ScenePosition.x -= Time.fixedDeltaTime*(12+swipeSpeed);
			
			}
			
			// Snaps exactly one slot over, records the new rest position, and advances the level
			// so the settling step can shift slots.
			if (ScenePosition.x < ScenePositionBackUp.x -6) {
			
				ScenePosition.x=ScenePositionBackUp.x - 6;
				ScenePositionBackUp=ScenePosition;
				sceneForwardActive=false;

				sceneForwardFixedActive=true;

				if(LocalSceneNumber <29)
					LocalSceneNumber ++;

			}
		
			MenuMainGameObject.transform.position = ScenePosition;

			// The old centre panel shrinks from 0.5 to 0.2 as it leaves.
			if (MenuSceneGameObject[2]!=null) {
					
				if (SceneScale[2].x > .2f) {
						
					SceneScale[2].x -= Time.fixedDeltaTime*(.8f+swipeSpeed/32);
					SceneScale[2].y = SceneScale[2].x;
						
				} 
					
				if (SceneScale[2].x < .2f) {
						
					SceneScale[2].y = SceneScale[2].x = 0.2f;
						
				}
				
				SceneScale[2].z = 1;
				MenuSceneGameObject[2].transform.localScale = SceneScale[2];
					
			}
			
			// The incoming right neighbour grows from 0.2 to the centre size of 0.5.
			if (MenuSceneGameObject[3]!=null) {
				
				if (SceneScale[3].x < .5f) {
					
					SceneScale[3].x += Time.fixedDeltaTime*(.8f+swipeSpeed/32);
					SceneScale[3].y = SceneScale[3].x;
					
				} 
				
				if (SceneScale[3].x > .5f) {
					
					SceneScale[3].y = SceneScale[3].x = 0.5f;
					
				}
				
				SceneScale[3].z = 1;
				MenuSceneGameObject[3].transform.localScale = SceneScale[3];
				
			}
			
		}
		
	}

	//Level Buttons
	public static void MenuForward(){

		// Called from the forward level button. It primes the same button start values as a swipe
		// and clears any target.
		if (LocalSceneNumber < 29) {
		
			LevelButtonsScale[0] = new Vector3(1.6f,1.6f,1);
			LevelButtonsScale[1] = new Vector3(1,1,1);
			LevelButtonsPosition[0].y = -215f;
			LevelButtonsPosition[1].y = -230f;
			TargetSceneNumber = -1;

			sceneForwardActive=true;
			swipeEventActive=true;
		}

		// The click is requested even at the last level, where no step starts.
		_clickActive = true;

	}

	public static void MenuBack(){
		if (LocalSceneNumber > 0) {

			LevelButtonsScale[0] = new Vector3(1,1,1);
			LevelButtonsScale[1] = new Vector3(1.6f,1.6f,1);
			LevelButtonsPosition[0].y = -230f;
			LevelButtonsPosition[1].y = -215f;
			TargetSceneNumber = -1;
			
			sceneBackActive=true;
			swipeEventActive=true;
		}

		_clickActive = true;
	}

	private void sceneForwardLevelButton(){

		// The current button shrinks from 1.6 to 1 and drops from y -215 to -230, while the next
		// button does the reverse. Position moves 32 times faster than scale, so the 15-unit move
		// finishes slightly before the 0.6 scale change.
		if (LevelButtonsScale[0].x > 1f) {
				
			LevelButtonsScale[0].x -= Time.fixedDeltaTime*(2+swipeSpeed);
			LevelButtonsScale[0].y = LevelButtonsScale[0].x;
				
		} 
				
		if (LevelButtonsScale[0].x < 1f) {
				
			LevelButtonsScale[0].y = LevelButtonsScale[0].x = 1;
			LevelButtonsScale[0].z = 1;
				
		}
				
		// Uses LocalSceneNumber before SceneForward increments it, so index 0 of the pair is the
		// level being left.
		LevelButtonsGameObject[LocalSceneNumber].transform.localScale = LevelButtonsScale[0];

		if (LevelButtonsPosition[0].y > -230) {
					
			LevelButtonsPosition[0].y -= Time.fixedDeltaTime*(2+swipeSpeed)*32f;
					
		} 
					
		if (LevelButtonsPosition[0].y < -230) {
					
			LevelButtonsPosition[0].y = -230f;
					
		}
					
		LevelButtonsGameObject [LocalSceneNumber].transform.localPosition = new Vector3 (LevelButtonsGameObject[LocalSceneNumber].transform.localPosition.x, 
		                                                                                LevelButtonsPosition [0].y, 0);				

		// At level 29 there is no next button to grow.
		if (LocalSceneNumber < 29) {

			if (LevelButtonsScale[1].x < 1.6f) {
						
				LevelButtonsScale[1].x += Time.fixedDeltaTime*(2+swipeSpeed);
				LevelButtonsScale[1].y = LevelButtonsScale[1].x;
						
			} 
						
			if (LevelButtonsScale[1].x > 1.6f) {
						
				LevelButtonsScale[1].y = LevelButtonsScale[1].x = 1.6f;
				LevelButtonsScale[1].z = 1;
						
			}

			LevelButtonsGameObject[LocalSceneNumber+1].transform.localScale = LevelButtonsScale[1];

			if (LevelButtonsPosition[1].y < -215) {
						
				LevelButtonsPosition[1].y += Time.fixedDeltaTime*(2+swipeSpeed)*32f;
						
			} 
						
			if (LevelButtonsPosition[1].y > -215) {
						
				LevelButtonsPosition[1].y = -215f;
						
			}
						
			LevelButtonsGameObject [LocalSceneNumber + 1].transform.localPosition = new Vector3 (LevelButtonsGameObject[LocalSceneNumber + 1].transform.localPosition.x, 
			                                                                                    LevelButtonsPosition [1].y, 0);
					
		}

	}
	//End Level Buttons

	private void sceneForwardFixed(bool active){
		
		if (!active)
			return;
		
		// The panel that slid off the left is hidden and dropped from the slots. It is destroyed
		// later together with the root.
		if (MenuSceneGameObject[0] != null) {
		
			MenuSceneGameObject[0].SetActive(false);
			MenuSceneGameObject[0] = null;
			
		}

		// Shifts each slot down by one and retags it by its new position, copying the cached scale
		// with it.
		for (int counter = 0; counter < 4; counter++) {
			
			if (MenuSceneGameObject [counter+1] != null) {
				
				MenuSceneGameObject [counter] = MenuSceneGameObject [counter + 1];
				MenuSceneGameObject [counter+1] = null;

				SceneScale[counter]=MenuSceneGameObject[counter].transform.localScale;

			} 
			
			if (MenuSceneGameObject [counter] != null) {
				
				if (counter == 0) {
					
					MenuSceneGameObject [counter].tag = "Untagged";
					
				} else if (counter == 1) {
					
					MenuSceneGameObject [counter].tag = "MenuLeft";
					
				} else if (counter == 2) {
					
					MenuSceneGameObject [counter].tag = "MenuTop";
					
				} else if (counter == 3) {
					
					MenuSceneGameObject [counter].tag = "MenuRight";
					
				} 
				
			}
			
		}

		//New MenuSceneGameObject Settings
		if (LocalSceneNumber < 28) 
		{

			// LocalSceneNumber has already advanced, so the new right-most panel shows level + 2,
			// placed 6 units right of slot 3. For example, on arriving at 5 it adds level 7. At 28
			// or 29 there is no such level.
			MenuObjectSettings(LocalSceneNumber+2,4,new Vector3(MenuSceneGameObject[3].transform.position.x+6,0,0));

		} else {

			MenuSceneGameObject [4] = null;

		}

		// Settling is done, so the carousel is no longer busy.
		sceneForwardFixedActive = false;
		swipeEventActive = false;

		//button click sound
		_target.Slide ();
		
	}

	//Back
	private void SceneBack(bool active){

		// Mirror of SceneForward: stops at level 0 or at the target.
		if (!active || LocalSceneNumber == 0 || LocalSceneNumber == TargetSceneNumber) {
			
			if (TargetSceneNumber == -1 && !swipeStopActivite && !sceneForwardActive)
				swipeEventActive = false;
			
			sceneBackActive=false;
			return;
		}

		if (MenuMainGameObject != null) {

			sceneBackLevelButton();
			
			// Slides the root right by 6 units, at the same rate as forward.
			if (ScenePosition.x < ScenePositionBackUp.x + 6) {
				
				ScenePosition.x += Time.fixedDeltaTime*(12+swipeSpeed);
				
			}
			
			// Snaps exactly one slot over and steps the level back.
			if (ScenePosition.x > ScenePositionBackUp.x + 6) {
				
				ScenePosition.x = ScenePositionBackUp.x + 6;
				ScenePositionBackUp=ScenePosition;
				sceneBackActive=false;

				sceneBackFixedActive=true;

				if(LocalSceneNumber >0)
					LocalSceneNumber--;

			}

			MenuMainGameObject.transform.position = ScenePosition;

			// The old centre panel shrinks to 0.2.
			if (MenuSceneGameObject[2]!=null) {
				
				if (SceneScale[2].x > .2f) {
					
					SceneScale[2].x -= Time.fixedDeltaTime*(.8f+swipeSpeed/32);
					SceneScale[2].y = SceneScale[2].x;
					
				} 
				
				if (SceneScale[2].x < .2f) {
					
					SceneScale[2].y = SceneScale[2].x = 0.2f;
					
				}

				SceneScale[2].z = 1;
				MenuSceneGameObject[2].transform.localScale = SceneScale[2];
				
			}
			
			// The incoming left neighbour grows to 0.5.
			if (MenuSceneGameObject[1]!=null) {
				
				if (SceneScale[1].x < .5f) {
					
					SceneScale[1].x += Time.fixedDeltaTime*(.8f+swipeSpeed/32);
					SceneScale[1].y = SceneScale[1].x;
					
				} 

				if (SceneScale[1].x > .5f) {
					
					SceneScale[1].y = SceneScale[1].x = 0.5f;
					
				}

				SceneScale[1].z = 1;
				MenuSceneGameObject[1].transform.localScale = SceneScale[1];
				
			}
			
		}

	}
	
	private void sceneBackLevelButton(){
		// Mirror of sceneForwardLevelButton: the current button (index 1) shrinks and drops, and
		// the previous button (index 0) grows and rises.
		if (LevelButtonsScale[1].x > 1f) {
			
			LevelButtonsScale[1].x -= Time.fixedDeltaTime*(2+swipeSpeed);
			LevelButtonsScale[1].y = LevelButtonsScale[1].x;
			
		} 
				
		if (LevelButtonsScale[1].x < 1f) {
			
			LevelButtonsScale[1].y = LevelButtonsScale[1].x = 1;
			LevelButtonsScale[1].z = 1;
			
		}

		LevelButtonsGameObject[LocalSceneNumber].transform.localScale = LevelButtonsScale[1];

		if (LevelButtonsPosition[1].y > -230) {
			
			LevelButtonsPosition[1].y -= Time.fixedDeltaTime*(2+swipeSpeed)*32f;
			
		} 
		
		if (LevelButtonsPosition[1].y < -230) {
			
			LevelButtonsPosition[1].y = -230f;
			
		}
		
		LevelButtonsGameObject [LocalSceneNumber].transform.localPosition = new Vector3 (LevelButtonsGameObject[LocalSceneNumber].transform.localPosition.x, 
		                                                                                LevelButtonsPosition [1].y, 0);				

		// At level 0 there is no previous button to grow.
		if (LocalSceneNumber > 0) {
			
			if (LevelButtonsScale[0].x < 1.6f) {
				
				LevelButtonsScale[0].x += Time.fixedDeltaTime*(2+swipeSpeed);
				LevelButtonsScale[0].y = LevelButtonsScale[0].x;
				
			} 
			
			if (LevelButtonsScale[0].x > 1.6f) {
				
				LevelButtonsScale[0].y = LevelButtonsScale[0].x = 1.6f;
				LevelButtonsScale[0].z = 1;
				
			}
			
			LevelButtonsGameObject[LocalSceneNumber-1].transform.localScale = LevelButtonsScale[0];
			
			if (LevelButtonsPosition[0].y < -215) {
				
				LevelButtonsPosition[0].y += Time.fixedDeltaTime*(2+swipeSpeed)*32f;
				
			} 
			
			if (LevelButtonsPosition[0].y > -215) {
				
				LevelButtonsPosition[0].y = -215f;
				
			}
			
			LevelButtonsGameObject [LocalSceneNumber - 1].transform.localPosition = new Vector3 (LevelButtonsGameObject[LocalSceneNumber - 1].transform.localPosition.x, 
			                                                                                    LevelButtonsPosition [0].y, 0);
			
		}
		
	}

	private void sceneBackFixed(bool active){
		
		if (!active)
			return;
		
		// The panel that slid off the right is hidden and dropped from the slots.
		if (MenuSceneGameObject[4] != null) {
		
			MenuSceneGameObject[4].SetActive(false);
			MenuSceneGameObject[4] = null;
			
		}

		// Shifts each slot up by one and retags it by its new position.
		for (int counter = 4; counter > 0; counter--) {
			
			if (MenuSceneGameObject [counter - 1] != null) {
				
				MenuSceneGameObject [counter] = MenuSceneGameObject [counter - 1];
				MenuSceneGameObject [counter-1] = null;

				SceneScale[counter]=MenuSceneGameObject[counter].transform.localScale;		

			} 
			
			if (MenuSceneGameObject [counter] != null) {
				
				if (counter == 4) {
					
					MenuSceneGameObject [counter].tag = "Untagged";
					
				} else if (counter == 3) {
					
					MenuSceneGameObject [counter].tag = "MenuRight";
					
				} else if (counter == 2) {
					
					MenuSceneGameObject [counter].tag = "MenuTop";
					
				} else if (counter == 1) {
					
					MenuSceneGameObject [counter].tag = "MenuLeft";
					
				} 
				
			}
			
		}

		//New MenuSceneGameObject Settings
		if (LocalSceneNumber > 1) {

			// After stepping back, the new left-most panel shows level - 2. For example, on
			// arriving at 5 it adds level 3, placed 6 units left of slot 1.
			MenuObjectSettings(LocalSceneNumber-2,0,new Vector3(MenuSceneGameObject[1].transform.position.x-6,0,0));

		} else {

			MenuSceneGameObject[0] = null;

		}

		// Settling is done, so the carousel is no longer busy.
		sceneBackFixedActive = false;
		swipeEventActive = false;

		//button click sound
		_target.Slide ();

	}

	///MENU CLICK
	public void LevelButtonPressed(){

		// Level buttons are named with 1-based numbers, so a button named "7" targets index 6.
		string nameOfButton= EventSystem.current.currentSelectedGameObject.name;
		int.TryParse (nameOfButton, out TargetSceneNumber);
		TargetSceneNumber--;

		swipeStopActivite = true;
		swipeEventActive = true;
		// The jump speed grows with distance. From 2 to 5 it is 3 * 17.25 = 51.75. The momentum
		// branch of GetSwipe then chains forward steps until SceneForward reaches the target.
		swipeSpeed = (Mathf.Abs(TargetSceneNumber - LocalSceneNumber)*17.25f);

		if (TargetSceneNumber > LocalSceneNumber) {

			swipeWay="R";

		} else if(TargetSceneNumber < LocalSceneNumber) {

			swipeWay = "L";

		} else {

			// Pressing the current level's button starts no movement.
			TargetSceneNumber = -1;
			swipeStopActivite=false;
			swipeSpeed = 0;
		}

	}

	public void MissionButton(){

		// All sprites are made opaque again, so pressing during a fade restarts it fully shown.
		for (int counter=0;counter<5;counter++){

			MissionSprites [counter].color = new Color (1, 1, 1, 1);

		}
		MissionSprites [selectedMissionDescription].gameObject.SetActive (true);
		missionDescriptionActive = true;
		// 3 s gives 2 s fully visible and then a 1 s fade.
		missionDescriptionShowTime = 3;

	}
	
	public void RestartGame(){

		// UI handlers only raise flags, and Update performs the work next frame.
		sceneRestartActive=true;

	}
	
	public void NextGame(){

		sceneNextActive=true;

	}
	
	public void MenuGame(){

		sceneMenuActive=true;

	}

	/// <summary>
	/// Starts the zoom into the focused level through _play. With loadSceneRestart false, the
	/// restart that follows skips the load animation.
	/// </summary>
	public static void MenuPlay(){
		
		scenePlayActive=true;
		loadSceneRestart = false;
		_clickActive = true;

	}

}
