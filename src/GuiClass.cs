/*
 * Draws the in-game score label, the sound and pause buttons, and the pause and game-over panels,
 * and keeps the sound setting and best score in PlayerPrefs. Start caches the GameModel on Main
 * Camera, restores the sound flag and picks font sizes from the screen width. OnGUI then branches
 * on the static isgameOver flag, which other scripts also read and set, and pauses through
 * Time.timeScale. Rectangles are integer percentages of the screen, so Screen.width/100*20 at a
 * width of 1280 gives 12*20 = 240, not 256.
 */
using UnityEngine;
using System;


public class GuiClass : MonoBehaviour 
{
	public GUIStyle			labelStyle;
	public GUIStyle			GOlabelStyle;
	
	public static bool		isPause=false;
	public static bool 		isgameOver=false;
	public GameModel		gameModel;
	
	public Texture			gameOverBackGround;	
	public static  bool     isSubmitted=false;



	public GUIStyle 		playAgainStyle;
	public GUIStyle 		mainMenuStyle;
	public GUIStyle 		SoundStyle;
	public GUIStyle 		SoundStyleOn;
	public GUIStyle 		SoundStyleOff;

	public GUIStyle 		pauseStyle;
	public GUIStyle 		restartStyle;
	public GUIStyle 		submittedStyle;
	public Texture2D[]		sumitButtons;

	// Use this for initialization
	void Start () 
	{
		gameModel=GameObject.Find("Main Camera").GetComponent<GameModel>();
		isgameOver=false;
		// Sound is stored as 1 or 0 under Sound and defaults to 1 on a first run; the two checks
		// below pick the matching icon, and any other stored value leaves the background as
		// assigned.
		gameModel.isSound=PlayerPrefs.GetInt ("Sound",1);
		Debug.Log ("Start sound ="+gameModel.isSound);


		isSubmitted=false;
		if(gameModel.isSound==1)
		{
			SoundStyle.normal.background=SoundStyleOn.normal.background;
		}
		if(gameModel.isSound==0)
		{
			SoundStyle.normal.background=SoundStyleOff.normal.background;
		}


		// for label Font settings;
		if((Screen.width)>=1800)
		{
			
			labelStyle.fontSize=50;
			GOlabelStyle.fontSize=60;
		}
		
		// The four width tiers neither overlap nor leave gaps, so a 1280-pixel screen matches only
		// this tier and gets sizes 32 and 40.
		if((Screen.width)>=1100 && (Screen.width<1800))
		{
			labelStyle.fontSize=32;
			GOlabelStyle.fontSize=40;
		}
		if((Screen.width)>=400 && (Screen.width<1100))
		{
			labelStyle.fontSize=20;
			GOlabelStyle.fontSize=30;
		}
		
		if((Screen.width)<400)
		{
			labelStyle.fontSize=14;
			GOlabelStyle.fontSize=20;
		}


	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		
		
		labelStyle.normal.textColor=Color.black;
		


		if(isgameOver)
		{
			if(isSubmitted)
			{
				// sumitButtons needs at least three textures: indexes 0 and 1 are the normal and
				// pressed looks before submitting, and index 2 serves both once isSubmitted is
				// true.
				submittedStyle.normal.background=sumitButtons[2];
				submittedStyle.active.background=sumitButtons[2];
			}
			else
			{
				submittedStyle.normal.background=sumitButtons[0];
				submittedStyle.active.background=sumitButtons[1];
			}
			GUI.DrawTexture(new Rect(Screen.width/100*20,Screen.height/100*20,Screen.width/100*60,Screen.height/100*80),gameOverBackGround);
			GUI.Label( new Rect(Screen.width/100*36,Screen.height/100*30,Screen.width/100*25,Screen.width/100*12),"Game Over",GOlabelStyle);
			GUI.Label( new Rect(Screen.width/100*33,Screen.height/100*45,Screen.width/100*34,Screen.width/100*5)," Score: "+GameModel.score,labelStyle);

			// Restart zeroes the lost-vase count so Lives draws three icons again, then loads
			// FirstScreen; the best-score check after LoadLevel still runs within this call.
			if( GUI.Button( new Rect(Screen.width/100*35,Screen.height/100*56,Screen.width/100*30,Screen.width/100*7),string.Empty,restartStyle ) )
			{
				isgameOver=false;
				try
				{
					gameModel.gameOver.gameObject.SetActive(false);
				}
				catch(Exception e)
				{
					Debug.Log(e.Message);
				}

				GameModel.veselCounterEmpty=0;
				Application.LoadLevel("FirstScreen");
				// BestScore defaults to 1, so with nothing saved a score of 1 is not stored; with
				// 7 saved, a score of 8 writes 8 and also updates GameModel.bestScore.
				if(PlayerPrefs.GetInt("BestScore",1)<GameModel.score)
				{
					PlayerPrefs.SetInt("BestScore",GameModel.score);
				GameModel.bestScore=GameModel.score;
				}
			}

			if( GUI.Button( new Rect(Screen.width/100*35,Screen.height/100*68,Screen.width/100*30,Screen.width/100*6),string.Empty,mainMenuStyle ) )
			{
				
				if(PlayerPrefs.GetInt("BestScore",1)<GameModel.score)
				{
					PlayerPrefs.SetInt("BestScore",GameModel.score);
				GameModel.bestScore=GameModel.score;
				}
				isgameOver=false;
				Application.LoadLevel("MainMenu");
			}

			if( GUI.Button( new Rect(Screen.width/100*35,Screen.height/100*80,Screen.width/100*30,Screen.width/100*6),"  ", submittedStyle ) )
			{
				if(PlayerPrefs.GetInt("BestScore",1)<GameModel.score)
				{
					PlayerPrefs.SetInt("BestScore",GameModel.score);
				GameModel.bestScore=GameModel.score;
				}
				LeaderBordTest.LocalUserAuth();
			}
		
			
			// This is set every frame while the panel shows, which freezes physics and
			// WaitForSeconds coroutines; it returns to 1 through the unpaused branch or MainMenu.Start.
			Time.timeScale=0;
		}
		else
		{
			labelStyle.normal.textColor=Color.white;
			labelStyle.normal.textColor=Color.black;
			GUI.Label(new Rect(Screen.width/100*79,Screen.height/100*80,Screen.width/100*20,Screen.width/100*10),"Best Score = "+GameModel.bestScore+"\nScore = "+GameModel.score,labelStyle);
			if( GUI.Button( new Rect(Screen.width/100*3,Screen.height/100*85,Screen.width/100*20,Screen.width/100*7),string.Empty ,SoundStyle) )
			{
				// Each press flips isSound between 1 and 0, saves it under Sound so Start restores
				// it next time, and swaps the icon to match.
				if(gameModel.isSound==1)
				{
					gameModel.isSound=0;
					PlayerPrefs.SetInt("Sound",0);
					Debug.Log ("Off sound ="+gameModel.isSound);
					SoundStyle.normal.background=SoundStyleOff.normal.background;
				}
				else
				{
					gameModel.isSound=1;
					PlayerPrefs.SetInt("Sound",1);
					Debug.Log ("On sound ="+gameModel.isSound);
					SoundStyle.normal.background=SoundStyleOn.normal.background;
				}
			}
			
			if( GUI.Button( new Rect(Screen.width/100*3,Screen.height/100*3,Screen.width/100*20,Screen.width/100*7) ,string.Empty, pauseStyle) )
			{
				// The button only toggles isPause; the timeScale change follows in the check below
				// during the same call.
				if(isPause)
					isPause=false;
				else
					isPause=true;

			}
			if(isPause)
			{
				Time.timeScale=0;
				GUI.DrawTexture(new Rect(Screen.width/100*30,Screen.height/100*20,Screen.width/100*40,Screen.height/100*60),gameOverBackGround);
	
				if( GUI.Button( new Rect(Screen.width/100*38,Screen.height/100*40,Screen.width/100*25,Screen.width/100*7),string.Empty,playAgainStyle ) )
				{
					isPause=false;
				}
				// This exit saves a higher score only to PlayerPrefs, which MainMenu.Start reads
				// back into GameModel.bestScore. isPause stays true, and MainMenu uses that to
				// show its Continue button.
				if( GUI.Button( new Rect(Screen.width/100*38,Screen.height/100*55,Screen.width/100*25,Screen.width/100*7),string.Empty,mainMenuStyle ) )
				{
					if(PlayerPrefs.GetInt("BestScore",1)<GameModel.score)
					{
						PlayerPrefs.SetInt("BestScore",GameModel.score);
					       
					}
					Application.LoadLevel("MainMenu");
					isgameOver=true;
					Shooter.isBonusLevel=false;
				}
			}
			else
				Time.timeScale=1;
				
				


		}
		
		
		
	}
}
