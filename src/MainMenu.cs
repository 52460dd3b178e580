/*
 * Runs the game's front-end screens with Unity's immediate-mode GUI: a main menu with a quit
 * dialog, a level-select screen and a shop. The flags isMainMenu, isSelecMenu and isShop pick
 * which screen OnGUI draws. Start loads saved cash, rewrites the sound and level-unlock keys in
 * PlayerPrefs to "True" or "False", and works out the button rectangles from the screen size.
 * Update keeps the AudioSource in step with the SoundOn key and handles Escape. Button handlers
 * change the flags, write sound, purchase and cash back to PlayerPrefs, and set Time.timeScale to
 * 0 on the level-select and shop screens and back to 1 when leaving them or loading a level.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public Texture2D mainBackImage;
	public Texture2D	mainMenuBackImage;
	public Texture2D	Title;
	public Texture2D	BottomBar;
	public Texture2D	TopBar;
	public Texture2D	quitDialog;
	public Texture2D	chainTop;
	public Texture2D	chainBottom;
	public Texture2D	shopBack;
	public Texture2D 	cashDlgBack;
	public Texture2D 	cashDlg;
	
	public Texture2D gunImg;
	public Texture2D priceImg1;
	public Texture2D priceImg2;
	public Texture2D CashWin;
	
	public GUISkin mySkin;
	
	public bool isCashDlg;
	public bool equip;
	public bool equipped;
	public bool sniperBrown;
	public bool mSixteen;
	
	/// <summary>
	/// OnGUI tests isMainMenu first, then isSelecMenu, then isShop, so if more than one were true
	/// the earliest in that order would be drawn.
	/// </summary>
	public bool isShop;
	public bool isMainMenu;
	public bool isSelecMenu;
	
	/// <summary>
	/// Sound decisions are read from the SoundOn key each time, not from this field.
	/// </summary>
	public bool isSound;
	/// <summary>
	/// While true on the main menu, the quit dialog replaces the menu buttons.
	/// </summary>
	public bool isQuit;
	
	public AudioClip buttonClick;
	
	private Rect rectShop;
	private Rect rectShopNormal;
	private Rect rectShopHover;
	
	private Rect rectPlay;
	private Rect rectPlayNormal;
	private Rect rectPlayHover;
	
	private Rect rectSound;
	private Rect rectSoundNormal;
	private Rect rectSoundHover;
	
	private Rect rectMG;
	private Rect rectMGNormal;
	private Rect rectMGHover;

	private Rect rateUs;
	
	private Rect rectShare;
	private Rect rectShareNormal;
	private Rect rectShareHover;
	
	private Rect rectBack;
	private Rect rectBackNormal;
	private Rect rectBackHover;
	
	private Rect rectYes;
	private Rect rectYesNormal;
	private Rect rectYesHover;
	
	private Rect rectNo;
	private Rect rectNoNormal;
	private Rect rectNoHover;
	
	private Rect rectLevel1;
	private Rect rectLevel1Normal;
	private Rect rectLevel1Hover;
	
	private Rect rectLevel2;
	private Rect rectLevel2Normal;
	private Rect rectLevel2Hover;
	
	private Rect rectLevel3;
	private Rect rectLevel3Normal;
	private Rect rectLevel3Hover;
	
	private Rect rectLevel4;
	private Rect rectLevel4Normal;
	private Rect rectLevel4Hover;
	
	private Rect rectLevel5Normal;
	private Rect rectLevel6Normal;

	private Vector2 mousePos;

	private Rect rectBuy;
	private Rect rectBuyNormal;
	private Rect rectBuyHover;
	
	private Rect rectPre;
	private Rect rectPreNormal;
	private Rect rectPreHover;
	
	private Rect rectNxt;
	private Rect rectNxtNormal;
	private Rect rectNxtHover;
 
	void Start () 
	{
		// GetInt returns 0 for an absent key, so a fresh install starts with no cash.
		GamePlayGUI.totalCash = PlayerPrefs.GetInt("TotalCash");
		// Style 26 draws the cash count and the low-cash warning; integer arithmetic gives 1280 *
		// 1 / 20 = 64 on a 1280-pixel-wide screen.
		mySkin.customStyles[26].fontSize=Screen.width*1/20;
		mSixteen=false;
		
		sniperBrown=true;
		
		isShop=false;
		isMainMenu=true;
		isSelecMenu=false;
	
		isSound=true;
		isQuit=false;
		
		equip=false;
		equipped=false;
				
		// Any stored value other than "False", including an absent key, is rewritten as "True", so
		// sound starts on by default.
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		
		// Level keys work the other way: only an exact "True" stays unlocked and anything else
		// becomes "False", so levels 2 to 6 start locked; level 1 has no key and can always be
		// chosen.
		if(PlayerPrefs.GetString("LEVEL2")=="True")
		{
			PlayerPrefs.SetString("LEVEL2","True");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("LEVEL2","False");
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("LEVEL3")=="True")
		{
			PlayerPrefs.SetString("LEVEL3","True");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("LEVEL3","False");
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("LEVEL4")=="True")
		{
			PlayerPrefs.SetString("LEVEL4","True");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("LEVEL4","False");
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("LEVEL5")=="True")
		{
			PlayerPrefs.SetString("LEVEL5","True");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("LEVEL5","False");
			PlayerPrefs.Save();
		}
		
		if(PlayerPrefs.GetString("LEVEL6")=="True")
		{
			PlayerPrefs.SetString("LEVEL6","True");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("LEVEL6","False");
			PlayerPrefs.Save();
		}
		
		// X and y scale with width and height, but both button sizes scale with width to keep
		// their proportions. On 1280x720 the play button sits at (857.6, 28.8) and is 384 by
		// 102.4. The rectangles are computed once, so a later resolution change does not move
		// them.
		rectPlayNormal		=	new Rect(Screen.width*0.67f, Screen.height*0.04f, Screen.width*0.30f, Screen.width*0.080f);
		rectShopNormal		=	new Rect(Screen.width * 0.842f, Screen.height * 0.82f, Screen.width * 0.128f, Screen.width * 0.092f);
		rectSoundNormal		=	new Rect(Screen.width * 0.8f, Screen.height * 0.615f, Screen.width * 0.128f, Screen.width * 0.092f);
		rectMGNormal		=	new Rect(Screen.width*68, Screen.height*0.440f, Screen.width * 0.30f, Screen.width * 0.06f);
		rateUs				=	new Rect(Screen.width * 0.735f, Screen.height * 0.452f, Screen.width * 0.26f, Screen.width * 0.07f);
		rectShareNormal		=   new Rect(Screen.width * 0.705f, Screen.height * 0.250f, Screen.width * 0.28f, Screen.width * 0.075f);
		rectBackNormal		=	new Rect(Screen.width*0.020f, Screen.height*0.875f,Screen.width*0.15f, Screen.width*0.05f);
		rectBuyNormal		=   new Rect(Screen.width * 0.830f, Screen.height * 0.875f,Screen.width * 0.15f, Screen.width * 0.05f);
		rectPreNormal		=   new Rect(Screen.width * 0.020f, Screen.height * 0.47f,Screen.width * 0.1f, Screen.width * 0.048f);
		rectNxtNormal		=   new Rect(Screen.width * 0.880f, Screen.height * 0.47f,Screen.width * 0.1f, Screen.width * 0.048f);
		rectYesNormal		=	new Rect(Screen.width*0.3f, Screen.height*0.62f,Screen.width * 0.18f, Screen.width * 0.06f);
		rectNoNormal		=	new Rect(Screen.width*0.51f, Screen.height*0.62f,Screen.width * 0.18f, Screen.width * 0.06f);
		rectLevel1Normal	=	new Rect(Screen.width * 0.10f, Screen.height * 0.38f,Screen.width * 0.252f, Screen.width * 0.077f);
		rectLevel2Normal	=	new Rect(Screen.width * 0.40f, Screen.height * 0.38f,Screen.width * 0.252f, Screen.width * 0.077f);
		rectLevel3Normal	=	new Rect(Screen.width * 0.70f, Screen.height * 0.38f,Screen.width * 0.252f, Screen.width * 0.077f);
		rectLevel4Normal	=	new Rect(Screen.width * 0.10f, Screen.height * 0.67f,Screen.width * 0.252f, Screen.width * 0.077f);
		rectLevel5Normal	=	new Rect(Screen.width * 0.40f, Screen.height * 0.67f,Screen.width * 0.252f, Screen.width * 0.077f);
		rectLevel6Normal	=	new Rect(Screen.width * 0.70f, Screen.height * 0.67f,Screen.width * 0.252f, Screen.width * 0.077f);
	}
 
	void Update ()
	{
		// These are two separate checks, not if/else, so any other value would leave audio.enabled
		// unchanged; Start's rewrite means only these two values normally occur.
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			audio.enabled = true;
		}
		
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			audio.enabled = false;
		}
	
		// GetKeyUp is true only in the frame the key is released, so one press toggles once; the
		// click plays before the screen changes.
		if(Input.GetKeyUp (KeyCode.Escape))
		{
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				audio.PlayOneShot (buttonClick, 2.0f);
			}
			
			// Escape in the shop works like its back button, returning to the main menu and
			// restarting time; on the main menu it opens or closes the quit dialog.
			if(isShop)
			{
				isShop=false;
				isMainMenu=true;
				Time.timeScale=1;
			}
			else if(isMainMenu)
			{
				// The banner is hidden while the quit dialog is open and shown again when it
				// closes.
				isQuit = !isQuit;

				if(isQuit)
					AdsManager.SharedObject().HideBanner();
				else if(!isQuit)
					AdsManager.SharedObject().ShowBanner();	
			}
		}
	}
 
 	/// <summary>
 	/// Unity can call OnGUI several times per frame for different events, but GUI.Button returns
 	/// true only on the event that completes a click, so each handler runs once per click.
 	/// </summary>
 	void OnGUI () 
	{
		if(isMainMenu)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),mainBackImage);

		
			// With the dialog open none of these buttons are drawn, so they cannot be pressed
			// behind it.
			if(isQuit==false)
			{
				
				// Opening the shop stops time; the shop's back button and Escape both set it back
				// to 1.
				if(GUI.Button(rectShopNormal, string.Empty,mySkin.customStyles[27]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
							
					isMainMenu=false;
					isShop=true;
					
					Time.timeScale=0;
				}

				// Privacy Policy
				if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.05f, Screen.width * 0.2f, Screen.width * 0.05f), "Privacy Policy", mySkin.customStyles[0]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}

					// Private policy link
					Application.OpenURL("https://privacy-policy.example/website");
				}

			
				// Play goes to level select with time stopped; each level button restores it.
				if(GUI.Button(rectPlayNormal, string.Empty,mySkin.customStyles[1]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
							
					isMainMenu=false;
					isSelecMenu=true;
					
					Time.timeScale=0;
				}
				
				// The same rectangle is drawn with style 2 when sound is on and style 3 when it is
				// off. Turning sound off plays the click first and then saves "False". Turning it
				// on plays no click, because the check inside still sees "False", and Update
				// enables audio on the next frame.
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
					if(GUI.Button(rectSoundNormal, string.Empty,mySkin.customStyles[2]))
					{
						if(PlayerPrefs.GetString("SoundOn")=="True")
						{
							audio.PlayOneShot (buttonClick, 2.0f);
						}
							
						PlayerPrefs.SetString("SoundOn", "False");
						PlayerPrefs.Save();
						isSound=false;
					}
				}
				
				if(PlayerPrefs.GetString("SoundOn")=="False")
				{
					if(GUI.Button(rectSoundNormal, string.Empty,mySkin.customStyles[3]))
					{
						if(PlayerPrefs.GetString("SoundOn")=="True")
						{
							audio.PlayOneShot (buttonClick, 2.0f);
						}
							
						PlayerPrefs.SetString("SoundOn", "True");
						PlayerPrefs.Save();
						isSound=true;
					}
				}
				
				
				if (GUI.Button(rectShareNormal,string.Empty,mySkin.customStyles[4]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
										
					// Shares the game's title and store page.
					SocialNetworks.ShareURL("Sniper Deer Hunt 2016", "https://play.google.com/store/apps/details?id=com.norroto.sniper.deer.hunt2016");
				}
				
				if(GUI.Button(rectMGNormal, string.Empty,mySkin.customStyles[5]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}

					// Skips opening the page when running in the macOS editor.
					if (Application.platform != RuntimePlatform.OSXEditor) {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=NorroTo");
					}
				}

				if(GUI.Button(rateUs, string.Empty,mySkin.customStyles[38]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
										
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.norroto.sniper.deer.hunt2016");
				}
				

				// Drawn after the buttons, so the title sits on top of them.
				GUI.DrawTexture(new Rect(Screen.width*0.008f, Screen.height*0.05f, Screen.width*0.33f, Screen.width*0.15f),Title);
			}
			else
			{
				// Covers the whole screen on top of the main background.
				GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width*1.0f, Screen.height*1.0f),quitDialog);

				if(GUI.Button(rectYesNormal, string.Empty,mySkin.customStyles[15]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
										
					// Application.Quit has no effect when running in the editor.
					Application.Quit();
				}
				
				if(GUI.Button(rectNoNormal, string.Empty,mySkin.customStyles[16]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
					
					// Closing with No does the same as pressing Escape while the dialog is open.
					isQuit=false;

					AdsManager.SharedObject().ShowBanner();
				}
			}				
		}
		else if(isSelecMenu)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),mainMenuBackImage);

			// LoadLevel(n) loads the scene at build index n. Time is set back to 1 because this
			// screen set it to 0, and timeScale keeps its value across scene loads.
			if(GUI.Button(rectLevel1Normal, string.Empty,mySkin.customStyles[7]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
					audio.PlayOneShot (buttonClick, 2.0f);
				}
											
				Application.LoadLevel (1);
				Time.timeScale=1;
			}
			
			// A locked level is still drawn, in a locked style, but its result is ignored, so
			// clicking it does nothing.
			if(PlayerPrefs.GetString("LEVEL2")=="True")
			{
				if(GUI.Button(rectLevel2Normal,string.Empty,mySkin.customStyles[8]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
											
					Application.LoadLevel (2);
					Time.timeScale=1;
				}
			}
			else
			{
				GUI.Button(rectLevel2Normal,string.Empty,mySkin.customStyles[35]);
			}
			
			if(PlayerPrefs.GetString("LEVEL3")=="True")
			{
				if(GUI.Button(rectLevel3Normal,string.Empty,mySkin.customStyles[9]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
											
					Application.LoadLevel (3);
					Time.timeScale=1;
				}
			}
			else
			{
				GUI.Button(rectLevel3Normal,string.Empty,mySkin.customStyles[36]);
			}
				
			if(PlayerPrefs.GetString("LEVEL4")=="True")
			{
				if(GUI.Button(rectLevel4Normal, string.Empty,mySkin.customStyles[22]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
												
					Application.LoadLevel (4);
					Time.timeScale=1;
				}
			}
			else
			{
				GUI.Button(rectLevel4Normal, string.Empty,mySkin.customStyles[25]);
			}
			
			if(PlayerPrefs.GetString("LEVEL5")=="True")
			{
				if(GUI.Button(rectLevel5Normal,string.Empty,mySkin.customStyles[23]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
											
					Application.LoadLevel (5);
					Time.timeScale=1;
				}
			}
			else
			{
				// Pressing locked level 5 sets isCashDlg and plays no click sound.
				if(GUI.Button(rectLevel5Normal,string.Empty,mySkin.customStyles[33]))
				{ 
					isCashDlg = true;
				}
			}
				
			if(PlayerPrefs.GetString("LEVEL6")=="True")
			{
				if(GUI.Button(rectLevel6Normal,string.Empty,mySkin.customStyles[24]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					}
											
					Application.LoadLevel (6);
					Time.timeScale=1;
				}
			}
			else
			{
				if(GUI.Button(rectLevel6Normal,string.Empty,mySkin.customStyles[34]))
				{
				}
			}
			
			// Back returns to the main menu and resumes time.
			if(GUI.Button(rectBackNormal, string.Empty,mySkin.customStyles[6]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
					audio.PlayOneShot (buttonClick, 2.0f);
				}
				isMainMenu=true;
				isSelecMenu=false;
				Time.timeScale=1;
			}
		}
		else if(isShop)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), shopBack);
			
			GUI.DrawTexture(new Rect(Screen.width * 0.82f, Screen.height * 0.08f, Screen.width * 0.065f, Screen.width * 0.05f), CashWin);
			// Shows the in-memory total, which Start loaded from TotalCash and the buy handler
			// updates.
			GUI.Label(new Rect(Screen.width * 0.9f, Screen.height * 0.080f, Screen.width * 0.10f, Screen.width * 0.06f), GamePlayGUI.totalCash.ToString(), mySkin.customStyles[26]);
			
			// The warning appears only while cash is under 1000 and the item has not been bought.
			if(GamePlayGUI.totalCash<1000 && PlayerPrefs.GetString("purchased") != "yes")
			{
				GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.25f,Screen.width * 0.30f, Screen.width * 0.06f), "No Enough Cash....!", mySkin.customStyles[26]);
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.24f,Screen.height * 0.35f,Screen.width * 0.52f, Screen.width * 0.25f), gunImg);

			GUI.DrawTexture(new Rect(Screen.width * 0.42f, Screen.height * 0.865f,Screen.width * 0.16f, Screen.width * 0.065f), priceImg2);
										
			if(GUI.Button(rectBackNormal,string.Empty,mySkin.customStyles[28]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				{
					audio.PlayOneShot (buttonClick, 2.0f);
				}  
				
				isShop=false;
				isMainMenu=true;					
				Time.timeScale=1;
			}
			
			// The buy button is shown only until "purchased" equals "yes"; after that the shop has
			// only the back button.
			if(PlayerPrefs.GetString("purchased")!="yes")
			{
				if(GUI.Button(rectBuyNormal,string.Empty, mySkin.customStyles[29]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					{
						audio.PlayOneShot (buttonClick, 2.0f);
					} 
					
					// For example, with 1250 cash a purchase saves "purchased" as "yes" and leaves
					// 250, stored under TotalCash; a single Save writes both keys. With less than
					// 1000, pressing only plays the click.
					if(GamePlayGUI.totalCash>=1000)
					{
						PlayerPrefs.SetString("purchased", "yes");
						GamePlayGUI.totalCash=GamePlayGUI.totalCash-1000;
							
						PlayerPrefs.SetInt("TotalCash",GamePlayGUI.totalCash);
						PlayerPrefs.Save();	
					}						
				}
			}				
		}
	}
}
