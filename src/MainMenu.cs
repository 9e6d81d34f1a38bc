/*
 * Runs the main menu. Start sets up Facebook and leaderboard access, loads the saved best score,
 * resets timeScale and sizes fonts by screen width. OnGUI shows one of three views: the rate
 * prompt once Escape or Space is held, otherwise the high-score panel while isHighScore is set,
 * otherwise the button column. Nothing here clears israte, so the prompt stays until one of its
 * buttons quits the app.
 */
using UnityEngine;
using System.Collections;


public class MainMenu : MonoBehaviour 
{


	public GUIStyle		labelStyle;
	public GUIStyle 	playStyle;
	public GUIStyle		highscoreStyle;
	public GUIStyle		continueStyle;
	public GUIStyle 	moreAppsStyle;
	
	public Texture		titleTexture;
	int					topGap=38;
	private bool		isHighScore=false;
	public GameModel	gameModel;
	public FBManager	fbmanager;
	public FBController		fbcontroller;
	public Texture		gameOverBackGround;
	private bool		canClose=false;
	private bool		isContinu=false;

	public GUIStyle		BSlabelStyle;
	public GUIStyle 	leaderBoardStyle;
	public GUIStyle		facebookStyle;
	public GUIStyle		twitterStyle;
	private bool		israte=false;
	public GUIStyle 	laterStyle;
	public GUIStyle 	rateStyle;
	

	// Use this for initialization
	void Start () 
	{

		fbmanager=new FBManager();
		fbmanager.CallFBInit();
		
		LeaderBordTest.InitializationLeaderBoard();
		Debug.Log ("my name is ="+name);
		//initialisation of bestscore
         GameModel.bestScore=PlayerPrefs.GetInt("BestScore",1);
		// The pause and game-over panels leave time frozen.
		Time.timeScale=1;
		GoogleMobileAdsDemoScript.isShow=true;
		// isPause is still true when the player left through the pause panel, and that alone
		// decides whether Continue is shown.
		isContinu=GuiClass.isPause;

		// for label Font settings;
		if((Screen.width)>=1800)
		{
			
			labelStyle.fontSize=60;
			BSlabelStyle.fontSize=60;
		}
		
		if((Screen.width)>=1100 && (Screen.width<1800))
		{
			labelStyle.fontSize=40;
			BSlabelStyle.fontSize=40;
		}
		if((Screen.width)>=400 && (Screen.width<1100))
		{
			labelStyle.fontSize=25;
			BSlabelStyle.fontSize=25;
		}
		
		if((Screen.width)<400)
		{
			labelStyle.fontSize=15;
			BSlabelStyle.fontSize=15;
		}


		

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGUI()
	{
		if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Space))
		{
			israte=true;
		}
		if(israte)
		{
			GUI.DrawTexture(new Rect(Screen.width/100*20,Screen.height/100*20,Screen.width/100*60,Screen.height/100*80),gameOverBackGround);
			GUI.Label( new Rect(Screen.width/100*36,Screen.height/100*40,Screen.width/100*28,Screen.width/100*10),"Rate this app",labelStyle);
			if( GUI.Button( new Rect(Screen.width/100*36,Screen.height/100*60,Screen.width/100*28,Screen.width/100*7),string.Empty,rateStyle ) )
			{
				Debug.Log("InRate");
				Application.OpenURL("http://rate.example/app");
				Application.Quit();
				
			}
			if( GUI.Button( new Rect(Screen.width/100*36,Screen.height/100*75,Screen.width/100*28,Screen.width/100*7),string.Empty,laterStyle ) )
			{
				Application.Quit();
			}

		}

		if(isHighScore && !israte)
		{
			
			// canClose turns true half a second after the panel opens, so the release that pressed
			// High Score does not close it at once; after that, any left-button release closes it.
			if(Input.GetMouseButtonUp(0) && canClose)
			{
				isHighScore=false;
				canClose=false;
			}

			GUI.DrawTexture(new Rect(Screen.width/100*20,Screen.height/100*20,Screen.width/100*60,Screen.height/100*80),gameOverBackGround);
			GUI.Label( new Rect(Screen.width/100*33,Screen.height/100*30,Screen.width/100*34,Screen.width/100*12),"High Score",BSlabelStyle);
			GUI.Label( new Rect(Screen.width/100*34,Screen.height/100*45,Screen.width/100*30,Screen.width/100*12),""+GameModel.bestScore,labelStyle);


			if( GUI.Button( new Rect(Screen.width/100*36,Screen.height/100*67,Screen.width/100*14,Screen.width/100*5),string.Empty,facebookStyle ) )
			{
				FBController fbc=new FBController();
				fbc.Sharing();
			}
			if( GUI.Button( new Rect(Screen.width/100*51,Screen.height/100*67,Screen.width/100*14,Screen.width/100*5),string.Empty,twitterStyle ) )
			{
				Twitter twit=new Twitter();
				twit.OnClick();
				
			}
			// The leaderboard button logs in, asks for the leaderboard and returns the menu to its
			// button column.
			if( GUI.Button( new Rect(Screen.width/100*33,Screen.height/100*75,Screen.width/100*35,Screen.width/100*7),string.Empty,leaderBoardStyle ) )
			{
				LeaderBordTest.LogIn();
				LeaderBordTest.ShowLeaderBoard();
				isHighScore=false;
				
			}


		}

		else if(!israte)
		{  
			// topGap restarts at 38 each call and grows by 13 per button, giving rows at 38, 51,
			// 64 and 77 percent of the height with Continue, or 38, 51 and 64 without; at a height
			// of 1080 the first row is at 10*38 = 380.
			topGap=38;
			GUI.DrawTexture(new Rect(Screen.width/100*23,Screen.height/100*8,Screen.width/100*65,Screen.height/100*30),titleTexture);
			if( GUI.Button( new Rect(Screen.width/100*38,Screen.height/100*topGap,Screen.width/100*30,Screen.width/100*7), string.Empty,playStyle ) )
			{
				// Play clears both GuiClass flags so the game starts neither paused nor over, then
				// loads scene index 1.
				GoogleMobileAdsDemoScript.isInit=true;
				GuiClass.isPause=false;
				GuiClass.isgameOver=false;
				Application.LoadLevel(1);


			}

			if(isContinu)
			{
				topGap+=13;
			   if( GUI.Button( new Rect(Screen.width/100*38,Screen.height/100*topGap,Screen.width/100*30,Screen.width/100*7), string.Empty,continueStyle ) )
			   {
				  // Continue loads the same scene but leaves isPause set, so the game screen opens
				  // on its pause panel.
				  Application.LoadLevel(1);
				  Debug.Log("pressed");
			   }
			}
			topGap+=13;
			if( GUI.Button( new Rect(Screen.width/100*38,Screen.height/100*topGap,Screen.width/100*30,Screen.width/100*7), string.Empty,highscoreStyle ) )
			{
				isHighScore=true;
				StartCoroutine(EnableClose());

			}
			topGap+=13;
			if( GUI.Button( new Rect(Screen.width/100*38,Screen.height/100*topGap,Screen.width/100*30,Screen.width/100*7), string.Empty,moreAppsStyle ) )
			{
				Application.OpenURL("http://moreapps.example/");
				
			}
			
			
		}

		
		
		
	}
	void OnApplicationQuit()
	{
		// On quit a higher score is saved the same way as on the game screen, and the Facebook
		// session is logged out.
		if(PlayerPrefs.GetInt("BestScore",1)<GameModel.score)
		{
			PlayerPrefs.SetInt("BestScore",GameModel.score);
			
		}
		FB.Logout();
		
	}
	IEnumerator EnableClose()
	{
		// WaitForSeconds counts scaled time; Start has already set timeScale to 1, so this is half
		// a real second.
		yield return new WaitForSeconds(0.5f);
		canClose=true;
	}
}
