/*
 * Runs the in-level HUD and the level flow for one scene. Update counts down myTimer, splits it
 * into minutes and seconds, and sets isLevelComp or isLevelFailed from the static kill counter or
 * from an emptied enemy group. OnGUI draws the HUD on each GUI call. While isPause, isLevelComp or
 * isLevelFailed is set, it freezes time, disables the controller, input and gun components, and
 * shows the matching dialog. The dialog's buttons undo that freeze before they load a scene. The
 * scene build index decides which parts apply: 1, 4 and 6 have no countdown, 5 uses a kill target
 * of 8, and 6 shows completion through the failure branch.
 */
using UnityEngine;

public class GamePlayGUI : MonoBehaviour {
	/// <summary>
	/// Remaining seconds. It only decreases in scenes other than 1, 4 and 6, and stops changing
	/// once it is at or below zero.
	/// </summary>
	public float myTimer;
	public string textTime;
	/// <summary>
	/// Derived from myTimer each frame. For 125.5, the cast comes before the division, so minutes =
	/// 125/60 = 2, seconds = 125%60 = 5 and fraction = 12550%100 = 50.
	/// </summary>
	private int minutes, seconds, fraction;
	public GUIStyle style;
	
	//count stag children
	public GameObject[] EnemyCollection;
	/// <summary>
	/// Index into EnemyCollection, starting at 0. Once it reaches 1, the group branch in Update
	/// stops, so only the first element is ever watched.
	/// </summary>
	private int stagsCollectionActive;
	/// <summary>
	/// Lets the result decision in Update's else branch run only once, then it is cleared.
	/// </summary>
	private bool isLevelClear;
	
	/// <summary>
	/// Static, so the value outlives scene reloads. It is drawn beside the CashWin icon.
	/// </summary>
	public static int totalCash;
	
	public Texture CashWin;
	public Texture FireButton;
	public Texture ZoomButton;
	public Texture pauseDialog;
	public Texture LevelCompDialog;
	public Texture LevelFailDialog;
	public Texture stagsStatus;
	public Texture timerWindow;
	public GUISkin mySkin;
	
	// pause game
	public bool isPause,isLevelFailed,isLevelComp;
	/// <summary>
	/// One-shot guards: each ad call runs once per dialog opening, and the dialog's buttons re-arm
	/// its flag.
	/// </summary>
	public bool isPauseads, isLevelFailedads, isLevelCompads;
	
	//off control
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	
	private Vector2 mousePos;
	//rect for gui
	private Rect rectFire, rectFireNormal, rectFireHover;
	private Rect rectSniper, rectSniperNormal, rectSniperHover;
	private Rect rectWeapon, rectWeaponNormal, rectWeaponHover;
	private Rect rectPause, rectPauseNormal, rectPauseHover;
	private Rect rectMenu, rectMenuNormal, rectMenuHover;
	private Rect rectRestart, rectRestartNormal, rectRestartHover;
	private Rect rectNext, rectNextNormal, rectNextHover;

	// Use this for initialization
	void Start () {
		// The counter is static, so it has to be zeroed here or kills from the previous load would
		// carry over.
		deathCounter.deadStag=0;
		// Integer arithmetic: a 1920-pixel-wide screen gives 1920/25 = 76.
		mySkin.customStyles[37].fontSize=Screen.width * 1/25;
		mySkin.customStyles[26].fontSize=Screen.width * 1/25;
		
		//check ads
		isPauseads=true;
		isLevelFailedads=true;
		isLevelCompads=true;
		
		style.normal.textColor=Color.white;
		style.fontSize = 18;
		style.richText = true;
		
		minutes=0;
		seconds=0;
		fraction=0;	
		
		isPause=false;		
		isLevelClear=true;
		//draw rect
		rectFireNormal=new Rect(Screen.width*0.80f, Screen.height*0.7f, Screen.width*0.16f, Screen.width*0.16f);
		rectSniperNormal = new Rect(Screen.width*0.84f, Screen.height*0.45f, Screen.width * 0.12f, Screen.width * 0.12f);
		rectWeaponNormal = new Rect(Screen.width * 0.65f, Screen.height * 0.75f, Screen.width * 0.12f, Screen.width * 0.12f);
		rectPauseNormal= new Rect(Screen.width*0.92f, Screen.height * 0.02f, Screen.width * 0.06f, Screen.width * 0.06f);
		rectMenuNormal= new Rect(Screen.width*0.37f, Screen.height * 0.52f, Screen.width * 0.243f, Screen.width * 0.066f);
		rectRestartNormal= new Rect(Screen.width*0.32f, Screen.height * 0.40f, Screen.width * 0.243f, Screen.width * 0.066f);
		rectNextNormal= new Rect(Screen.width*0.42f, Screen.height * 0.65f, Screen.width * 0.243f, Screen.width * 0.066f);
		
		AdsManager.SharedObject().ShowBanner();
		AdsManager.SharedObject().HideAdmobInterstitial();
	}
		
	// Update is called once per frame
	void Update () {	
	
		// The countdown can end one frame slightly below zero. The displayed values are derived
		// from that value.
		if(myTimer>0 && Application.loadedLevel!=1 && Application.loadedLevel!=4 && Application.loadedLevel!=6) 
		{
		myTimer -= Time.deltaTime;  
		}
		
		minutes=(int)myTimer/60;
		seconds=(int)myTimer % 60;
		fraction=(int)(myTimer*100)%100;
		
		// At timeout, 8 or more kills means completion and anything less means failure. The
		// !isLevelFailed check stops a failure from being overwritten by this branch.
		if(myTimer<=0 && !isLevelFailed){
			if(deathCounter.deadStag>=8) {
				isLevelComp=true;
			}
			else {
				isLevelFailed=true;
			}
		}
		
		// Group tracking is skipped in scenes 5 and 6, where the timeout result above decides
		// instead.
		if(Application.loadedLevel!=6){
		if(Application.loadedLevel!=5){
		//animal destroy	
		if(stagsCollectionActive<1){
				// The group is destroyed only once it has no children left while active. Advancing
				// the index then moves control to the else branch on later frames.
				if((EnemyCollection[stagsCollectionActive].transform.childCount==0) && (EnemyCollection[stagsCollectionActive].activeSelf))
				{
					Destroy(EnemyCollection[stagsCollectionActive]);
					stagsCollectionActive++;
				}
		}//end if
		else{
			if(isLevelClear){
			// A count of exactly 5 gives failure, and any other value gives completion. This is
			// decided once, guarded by isLevelClear.
			if(stagsDestroy.count==5)
				{
				isLevelFailed=true;
				}
			 else {
				 isLevelComp=true;
				}		
			isLevelClear=false;
			}
			
			 }//end else
		}//end loadedLevel=5
		}//end loadedLevel=6
		
		
		// Escape toggles pause only while no result screen is showing. Unpausing here restores
		// time and controls and re-arms the pause ad directly, because OnGUI only does so from its
		// buttons.
		if (Input.GetKeyUp(KeyCode.Escape) && !isLevelFailed && !isLevelComp) {
			isPause=!isPause;
			// Pausing needs no work here. The next OnGUI call sees isPause, shows the ad once,
			// sets timeScale to 0 and disables the controls.
			if(isPause){
				
			}
			else if (!isPause){
				
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isPauseads=true;
			}
		}
		
		
	}
	
	/// <summary>
	/// Unity can call OnGUI several times per frame. The one-shot ad flags matter for that reason,
	/// and the repeated freeze assignments below are simply re-applied each call.
	/// </summary>
	void OnGUI () {
		
		
		if(Application.loadedLevel==5)
			{
			// Shows the remaining target as 8 minus the static kill count. For example, 3 kills
			// shows 5.
			GUI.Label(new Rect(Screen.width*0.02f, Screen.height*0.13f, Screen.width*0.1f, Screen.width*0.06f), "Deers to shoot= "+(8-deathCounter.deadStag), mySkin.customStyles[26]);
			}
		GUI.DrawTexture(new Rect(Screen.width*0.45f, Screen.height*0.02f, Screen.width*0.059f, Screen.width*0.046f), CashWin);
		// The timer frame is drawn only while the countdown is still running.
		if(myTimer>0  && Application.loadedLevel!=1 && Application.loadedLevel!=4 && Application.loadedLevel!=6) GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.2f, Screen.width*0.067f), timerWindow);
		GUI.Label(new Rect(Screen.width*0.53f, Screen.height*0.02f, Screen.width*0.1f, Screen.width*.06f), string.Empty+totalCash, mySkin.customStyles[26]);
		if(Application.loadedLevel!=1 && Application.loadedLevel!=4 && Application.loadedLevel!=6){
		// For example, minutes 2 and seconds 5 format as "02:05". Hundredths are not shown.
		textTime=string.Format ("{0:00}:{1:00}", minutes, seconds);
		GUI.Label (new Rect(Screen.width*0.135f, Screen.height*0.035f, Screen.width*0.8f, Screen.width*0.4f), textTime, mySkin.customStyles[26]);
		}
		
		// The on-screen pause button only sets the flag. Escape in Update can toggle it back.
		if( GUI.Button(rectPauseNormal, string.Empty, mySkin.customStyles[10]) ) {
			isPause=true;
        }
		GUI.DrawTexture (rectFireNormal, FireButton);
		GUI.DrawTexture (rectSniperNormal, ZoomButton);
		// PlayerPrefs.GetString returns an empty string for a missing key, so the weapon switch
		// stays hidden until "yes" is stored.
		if (PlayerPrefs.GetString("purchased") == "yes") 
		{
			if( GUI.Button(rectWeaponNormal, string.Empty, mySkin.customStyles[32]) ) 
			{
				gunHandle.SwitchGun();
			}
		}
		if(Application.loadedLevel!=5 && Application.loadedLevel!=6) GUI.DrawTexture (new Rect(Screen.width*0.02f, Screen.height*0.16f, Screen.width*0.2f, Screen.width*0.067f), stagsStatus);
		// The index check keeps this label from reading the group after it has been destroyed. It
		// shows the live child count out of 6 in the scene named "newLEvel", and out of 5
		// elsewhere.
		if(Application.loadedLevel!=5 && Application.loadedLevel!=6 && (stagsCollectionActive<1)) 
		{
			if (Application.loadedLevelName == "newLEvel") 
			{
				GUI.Label (new Rect(Screen.width*0.159f, Screen.height*0.175f, Screen.width*0.05f, Screen.height*0.1f), EnemyCollection[stagsCollectionActive].transform.childCount+"/6", mySkin.customStyles[37]);
			}
			else
			{
				GUI.Label (new Rect(Screen.width*0.159f, Screen.height*0.175f, Screen.width*0.05f, Screen.height*0.1f), EnemyCollection[stagsCollectionActive].transform.childCount+"/5", mySkin.customStyles[37]);
			}
		}
		
		// The pause dialog draws full-screen over the HUD. Restart and Menu undo the freeze before
		// loading a scene.
		if(isPause){
			if(isPauseads) {
				AdsManager.SharedObject().ShowAdmobInterstitial();
				AdsManager.SharedObject().ShowBanner();
				isPauseads=false;}
			Time.timeScale = 0;
			//turn off move controls
			fpsController.enabled=false;
			fpsInputController.enabled=false;
			gunHandle.enabled=false;
			GUI.DrawTexture (new Rect((Screen.width*0), (Screen.height*0), Screen.width*1f, Screen.height*1), pauseDialog);
			if( GUI.Button(rectRestartNormal, string.Empty, mySkin.customStyles[13])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isPause=false;
				isPauseads=true;
				Application.LoadLevel(Application.loadedLevel); 
			}
			if( GUI.Button(rectMenuNormal, string.Empty, mySkin.customStyles[11])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isPause=false;
				isPauseads=true;
				Application.LoadLevel(0); 
			}
			// In the pause dialog, this button only resumes play and loads nothing.
			if( GUI.Button(rectNextNormal, string.Empty, mySkin.customStyles[12])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isPause=false;
				isPauseads=true;
			}
		}//end if isPause
		
		// Scene 6 is left out here and handled by the failure branch below.
		if(isLevelComp && Application.loadedLevel!=6){
			if(isLevelCompads) {
				loadDisplayAd();
				isLevelCompads=false;}
			Time.timeScale = 0;
			//turn off move controls
			fpsController.enabled=false;
			fpsInputController.enabled=false;
			gunHandle.enabled=false;
			GUI.DrawTexture (new Rect((Screen.width*0), (Screen.height*0), Screen.width*1f, Screen.height*1), LevelCompDialog);
			//unlock next level
			if(Application.loadedLevel==1)
			{
				// Scene n unlocks the key LEVEL(n+1). This runs and saves on every OnGUI call
				// while the dialog stays open.
				PlayerPrefs.SetString("LEVEL2", "True");
				PlayerPrefs.Save();
			}
			else if(Application.loadedLevel==2)
			{
				PlayerPrefs.SetString("LEVEL3", "True");
				PlayerPrefs.Save();
			}
			else if(Application.loadedLevel==3)
			{
				PlayerPrefs.SetString("LEVEL4", "True");
				PlayerPrefs.Save();
			}
			else if(Application.loadedLevel==4)
			{
				PlayerPrefs.SetString("LEVEL5", "True");
				PlayerPrefs.Save();
			}
			else if(Application.loadedLevel==5)
			{
				PlayerPrefs.SetString("LEVEL6", "True");
				PlayerPrefs.Save();
			}
			
			if( GUI.Button(rectRestartNormal, string.Empty, mySkin.customStyles[13])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isLevelComp=false;
				isLevelCompads=true;
				Application.LoadLevel(Application.loadedLevel); 
			}
			if( GUI.Button(rectMenuNormal, string.Empty, mySkin.customStyles[11])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isLevelComp=false;
				isLevelCompads=true;
				Application.LoadLevel(0); 
			}
			// Loads loadedLevel + 1 for scenes 1 to 5. Another index clears the flags but loads
			// nothing.
			if( GUI.Button(rectNextNormal, string.Empty, mySkin.customStyles[14])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isLevelComp=false;
				isLevelCompads=true;
				//load next level
				if(Application.loadedLevel==1)
				{
					Application.LoadLevel(2);
				}
				else if(Application.loadedLevel==2)
				{
					Application.LoadLevel(3);
				}
				else if(Application.loadedLevel==3)
				{
					Application.LoadLevel(4);
				}
				else if(Application.loadedLevel==4)
				{
					Application.LoadLevel(5);
				}
				else if(Application.loadedLevel==5)
				{
					Application.LoadLevel(6);
				}
			}
		}//end isLevelComp
		
		// Also shows completion for scene 6, which has no next scene, so its only exits are the
		// menu and restart.
		if(isLevelFailed|| (isLevelComp && Application.loadedLevel==6)){
			if(isLevelFailedads) {
				loadDisplayAd();
				isLevelFailedads=false;}
			Time.timeScale = 0;
			//turn off move controls
			fpsController.enabled=false;
			fpsInputController.enabled=false;
			gunHandle.enabled=false;
			// Draws the failure picture unless scene 6 was completed. The completion picture is
			// drawn in the block after it.
			if(Application.loadedLevel!=6 || isLevelFailed)
			{
			GUI.DrawTexture (new Rect((Screen.width*0), (Screen.height*0), Screen.width*1f, Screen.height*1), LevelFailDialog);
			}
			if(Application.loadedLevel==6 && isLevelComp)
				{
				GUI.DrawTexture (new Rect((Screen.width*0), (Screen.height*0), Screen.width*1f, Screen.height*1), LevelCompDialog);
				if( GUI.Button(rectNextNormal, string.Empty, mySkin.customStyles[11])) {
					Time.timeScale = 1;
					fpsController.enabled=true;
					fpsInputController.enabled=true;
					gunHandle.enabled=true;
					isLevelFailed=false;
					isLevelComp=false;
					isLevelFailedads=true;
					Application.LoadLevel(0); 
				}
				}
			// Outside scene 6, the button in the Next position returns to the menu scene, index 0.
			if(Application.loadedLevel!=6){
			if( GUI.Button(rectNextNormal, string.Empty, mySkin.customStyles[11])) {
				Time.timeScale = 1;
				fpsController.enabled=true;
				fpsInputController.enabled=true;
				gunHandle.enabled=true;
				isLevelFailed=false;
				isLevelComp=false;
				isLevelFailedads=true;
				Application.LoadLevel(0); 
			}
			}//end Application!=6
			// Reloading the scene reruns Start, which zeroes the static kill counter and re-arms
			// the ad flags.
			if( GUI.Button(rectRestartNormal, string.Empty, mySkin.customStyles[17])) {
			Time.timeScale = 1;
			fpsController.enabled=true;
			fpsInputController.enabled=true;
			gunHandle.enabled=true;
			isLevelFailed=false;
			isLevelComp=false;
			isLevelFailedads=true;
			Application.LoadLevel(Application.loadedLevel); 
			}
		}//end isLevelFailed		
	}//end OnGUI
	
	/// <summary>
	/// Makes the same two calls as the pause path. It is called once per dialog opening thanks to
	/// the ad flags.
	/// </summary>
	private void loadDisplayAd() {
		AdsManager.SharedObject().ShowAdmobInterstitial();
		AdsManager.SharedObject().ShowBanner();
	}
}
