using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Plays the example's levels through its commands, one job a test. The scripts' statics are
// shared, so each test starts as a new run of the game (xunit runs one class's tests in turn).
public class GameTests
{
	/// <summary>
	/// Program.Start loads the menu, but nothing is drawn until a frame runs its Start and OnGUI
	/// calls.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		GuiClass.isPause=GuiClass.isgameOver=ScreenPopUp.isTap=Shooter.isBonusLevel=false;
		Application.isPlaying=true;
		FB.Logout();
		Program.Start();
		Program.Run("frames 1");
	}

	static string Drawn => string.Join("\n",GUI.drawn);

	/// <summary>
	/// Each life icon is its own texture line, so counting them gives the lives left.
	/// </summary>
	static int LifeIcons => GUI.drawn.Count(d => d.StartsWith("texture lifeTextue"));

	static int Count(string name) => Engine.objects.Count(o => o.name==name);

	// Taps the middle of the button drawn with that style, then plays a frame.
	static void Click(string style)
	{
		var button=GUI.drawn.First(d => d.StartsWith("button "+style+" "));
		// A drawn button ends with its Rect as (x, y, width, height); for example, (100, 50, 200,
		// 80) gives a tap at 200 90.
		var r=button.Substring(button.LastIndexOf('(')+1).TrimEnd(')').Split(", ").Select(float.Parse).ToArray();
		// The click's frame answers the button; a level it loads only comes in at that frame's
		// end, so one more frame lets the new screen draw.
		Program.Run("click "+(r[0]+r[2]/2)+" "+(r[1]+r[3]/2));
		Program.Run("frames 1");
	}

	static string Output(Action act)
	{
		var was=Console.Out;
		var output=new StringWriter();
		Console.SetOut(output);
		act();
		Console.SetOut(was);
		return output.ToString();
	}

	// From the menu: Play, then the instructions tap and the tap that starts play.
	static void StartPlay()
	{
		Click("playStyle");
		Program.Run("click 640 360");
		Program.Run("click 640 360");
	}

	[Fact]
	public void MenuShowsItsButtonsAndTheSavedBestScore()
	{
		Assert.Contains("button playStyle",Drawn);
		Assert.Contains("button highscoreStyle",Drawn);
		Assert.Contains("button moreAppsStyle",Drawn);
		Assert.DoesNotContain("continueStyle",Drawn);
		// With prefs emptied by the constructor, the menu's best score is 1, the default the other
		// tests also pass to GetInt.
		Assert.Equal(1,GameModel.bestScore);
		PlayerPrefs.SetInt("BestScore",12);
		Program.Start();
		Program.Run("frames 1");
		Assert.Equal(12,GameModel.bestScore);
	}

	[Fact]
	public void PlayStartsAFreshGameAfterAnEarlierOne()
	{
		StartPlay();
		GameModel.score=5;
		GameModel.veselCounterEmpty=2;
		Click("pauseStyle");
		Click("mainMenuStyle");
		Click("playStyle");
		Assert.False(GuiClass.isPause || GuiClass.isgameOver);
		Assert.Equal(0,GameModel.score);
		Assert.Equal(3,LifeIcons);
	}

	[Fact]
	public void FirstTapEverShowsTheInstructionsAndTheNextStartsPlay()
	{
		Click("playStyle");
		Program.Run("click 640 360");
		// The first tap only shows the instructions and marks FirstPlay done; play has not begun
		// yet.
		Assert.Equal(500,GameObject.Find("TapPrompt").GetComponent<TextMesh>().fontSize);
		Assert.Equal(0,PlayerPrefs.GetInt("FirstPlay",1));
		Assert.False(ScreenPopUp.isTap);
		// The finger that tapped stays down and moves.
		Program.Run("drag 650 360");
		Assert.False(ScreenPopUp.isTap);
		Program.Run("click 640 360");
		Assert.True(ScreenPopUp.isTap);
		Assert.Null(GameObject.Find("TapPrompt"));
	}

	[Fact]
	public void VasesComeEveryDelayTimeOnlyInPlay()
	{
		Click("playStyle");
		Program.Run("frames 300");
		Assert.Equal(0,Count("Pot(Clone)"));
		Program.Run("click 640 360");
		Program.Run("click 640 360");
		// 125 frames at 60 a second are just over the two-second delayTime, so one vase is out;
		// 120 more add the second.
		Program.Run("frames 125");
		Assert.Equal(1,Count("Pot(Clone)"));
		Assert.Contains(GameObject.Find("Pot(Clone)").GetComponent<SkeletonAnimation>().initialSkinName,new[]{"vase1","vase2","vase 3"});
		Program.Run("frames 120");
		Assert.Equal(2,Count("Pot(Clone)"));
		GameModel.veselCounterEmpty=3;
		Program.Run("frames 300");
		Assert.Equal(2,Count("Pot(Clone)"));
	}

	[Fact]
	public void AVaseThatReachesItsTargetCostsALife()
	{
		StartPlay();
		Program.Run("frames 600");
		Assert.Equal(1,GameModel.veselCounterEmpty);
		Assert.Equal(2,LifeIcons);
	}

	[Fact]
	public void ASwipedReleaseFiresTowardTheAimAndTurnsTheCannon()
	{
		StartPlay();
		Program.Run("press Cannon");
		// A press and release with no swipe between them fires nothing.
		Program.Run("release Cannon");
		Assert.Equal(0,Count("Hummer(Clone)"));
		Program.Run("press Cannon");
		// X 1000 lies right of the 640 centre, so the shot heads toward +x.
		Program.Run("drag 1000 700");
		Program.Run("release Cannon");
		Assert.True(GameObject.Find("Hummer(Clone)").transform.position.x>0);
		Assert.True(GameObject.Find("Cannon").transform.rotation.z<0);
		Program.Run("frames 151");
		Assert.Equal(0,Count("Hummer(Clone)"));
	}

	[Fact]
	public void AShotThatMeetsAVaseBreaksItAndScores()
	{
		StartPlay();
		// The first vase is then in the middle of the screen.
		Program.Run("frames 360");
		Program.Run("press Cannon");
		Program.Run("drag 640 700");
		Program.Run("release Cannon");
		Program.Run("frames 5");
		Assert.Equal(0,Count("Hummer(Clone)"));
		Assert.Equal(1,GameModel.score);
		Assert.Single(Engine.objects,o => o.tag=="breaked");
		// Four seconds later the broken vase has gone, and breaking it cost no life.
		Program.Run("frames 240");
		Assert.DoesNotContain(Engine.objects,o => o.tag=="breaked");
		Assert.Equal(0,GameModel.veselCounterEmpty);
	}

	[Fact]
	public void LostLivesComeBackTwiceAtMostWithScoreAndTime()
	{
		StartPlay();
		GameModel.veselCounterEmpty=2;
		// With the score still 0, a timer 41 s back brings no life back.
		Lives.startTimeLives=DateTime.Now.AddSeconds(-41);
		Program.Run("frames 1");
		Assert.Equal(2,GameModel.veselCounterEmpty);
		GameModel.score=21;
		// From 2 lost, pass one leaves 1 and pass two 0; Math.Max then sets 1 again, and pass
		// three returns nothing, so 1 is left.
		for(int i=0;i<3;i++)
		{
			GameModel.veselCounterEmpty=Math.Max(GameModel.veselCounterEmpty,1);
			Lives.startTimeLives=DateTime.Now.AddSeconds(-41);
			Program.Run("frames 1");
		}
		Assert.Equal(1,GameModel.veselCounterEmpty);
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn()
	{
		Click("playStyle");
		Click("SoundStyle");
		Assert.Equal(0,PlayerPrefs.GetInt("Sound",1));
		Assert.Equal(0,AudioListener.volume);
		Assert.Contains("button SoundStyle SoundStyleOff",Drawn);
		Click("SoundStyle");
		Assert.Equal(1,PlayerPrefs.GetInt("Sound",0));
		Assert.Equal(1,AudioListener.volume);
		Assert.Contains("button SoundStyle SoundStyleOn",Drawn);
	}

	[Fact]
	public void PauseFreezesAndContinueBringsTheGameBack()
	{
		StartPlay();
		Click("pauseStyle");
		// With timeScale 0, each frame's deltaTime is 0, so game time stands still.
		Assert.Equal(0,Time.timeScale);
		Click("playAgainStyle");
		Assert.Equal(1,Time.timeScale);
		Assert.DoesNotContain("playAgainStyle",Drawn);
		GameModel.score=5;
		Click("pauseStyle");
		Click("mainMenuStyle");
		// Leaving for the menu saves a score above the best.
		Assert.Equal(5,PlayerPrefs.GetInt("BestScore",1));
		Assert.Equal(5,GameModel.bestScore);
		// Continue brings back the paused game; GameModel.Start keeps the score because isPause is
		// still set.
		Click("continueStyle");
		Assert.Contains("button playAgainStyle",Drawn);
		Assert.Equal(5,GameModel.score);
		GameModel.score=3;
		Click("mainMenuStyle");
		Assert.Equal(5,PlayerPrefs.GetInt("BestScore",1));
	}

	[Fact]
	public void ThirdLostVaseEndsTheGame()
	{
		StartPlay();
		// The first vase is lost by frame 600; with a vase every two seconds, the third is lost
		// within 840 frames, 14 s.
		Program.Run("frames 840");
		Assert.True(GuiClass.isgameOver);
		Assert.NotNull(GameObject.Find("GameOver"));
		Assert.Contains("\" Score: 0\"",Drawn);
		Assert.Equal(0,Time.timeScale);
		GameModel.score=7;
		Click("submittedStyle");
		Assert.Contains("button submittedStyle sumitButtons[2]",Drawn);
		Assert.Contains("BestScore 7",Output(Social.ShowLeaderboardUI));
		GameModel.score=9;
		Click("restartStyle");
		Assert.Equal(9,PlayerPrefs.GetInt("BestScore",1));
		Assert.Equal(3,LifeIcons);
		Assert.Null(GameObject.Find("GameOver"));
		// A second game over, so Main Menu is tried from the game-over screen and must set time
		// going again.
		GameModel.veselCounterEmpty=3;
		Program.Run("frames 1");
		Click("mainMenuStyle");
		Assert.Contains("button playStyle",Drawn);
		Assert.Equal(1,Time.timeScale);
	}

	[Fact]
	public void BonusLevelFiresEveryDraggedFrameForItsSpell()
	{
		Click("playStyle");
		// An hour back outlasts any spell, yet the bonus level waits for the starting tap.
		BonusLevel.StartTime=DateTime.Now.AddHours(-1);
		Program.Run("frames 1");
		Assert.False(Shooter.isBonusLevel);
		Program.Run("click 640 360");
		Program.Run("click 640 360");
		BonusLevel.StartTime=DateTime.Now.AddHours(-1);
		Program.Run("frames 1");
		Program.Run("press Cannon");
		Program.Run("drag 700 700");
		Program.Run("frames 3");
		Assert.Equal(5,Count("Hummer(Clone)"));
		BonusLevel.StartTime=DateTime.Now.AddHours(-1);
		Program.Run("frames 1");
		Assert.False(Shooter.isBonusLevel);
	}

	[Fact]
	public void HighScorePanelSharesAndClosesOnALaterTap()
	{
		PlayerPrefs.SetInt("BestScore",8);
		Program.Start();
		Program.Run("frames 1");
		Click("highscoreStyle");
		Assert.Contains("\"8\"",Drawn);
		var shared=Output(() =>
		{
			Click("facebookStyle");
			Click("twitterStyle");
		});
		Assert.Contains("Score 8 "+Twitter.StoreAddress,shared);
		Assert.Contains("open http://twitter.com/intent/tweet?text=Tap+%26+Hit+the+Pot%2CCheck+out+my+Great+Score+8&url=",shared);
		Program.Run("frames 30");
		Program.Run("click 640 100");
		Program.Run("frames 1");
		Assert.Contains("button playStyle",Drawn);
		Click("highscoreStyle");
		// The leaderboard button signs in and prints the board, leaving the menu up.
		Assert.StartsWith("leaderboard",Output(() => Click("leaderBoardStyle")));
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("button playStyle",Drawn);
	}

	[Fact]
	public void BackKeyAsksForARatingAndBothAnswersQuit()
	{
		Program.Run("key Escape");
		Assert.Contains("\"Rate this app\"",Drawn);
		Assert.Contains("open http://rate.example/app",Output(() => Click("rateStyle")));
		Assert.False(Application.isPlaying);
		Application.isPlaying=true;
		// Quit stopped play, so the flag is reset and the menu rebuilt for the second answer.
		Program.Start();
		Program.Run("key Space");
		Click("laterStyle");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void MoreAppsOpensItsAddress()
	{
		Assert.Equal("open http://moreapps.example/\n",Output(() => Click("moreAppsStyle")));
	}

	[Fact]
	public void QuitSavesAHigherBestScoreAndLogsOutOfFacebook()
	{
		Click("highscoreStyle");
		Click("facebookStyle");
		Assert.True(FB.IsLoggedIn);
		GameModel.score=4;
		Program.Run("key Escape");
		Click("laterStyle");
		Assert.Equal(4,PlayerPrefs.GetInt("BestScore",1));
		Assert.False(FB.IsLoggedIn);
	}

	/// <summary>
	/// An empty subclass, so the test has a Singleton type of its own.
	/// </summary>
	public class Counter : Singleton<Counter>
	{
	}

	[Fact]
	public void SingletonLivesOnTheKeptManagerAndWaitsForCoroutines()
	{
		var counter=Counter.instance;
		Assert.Same(counter,Counter.instance);
		Click("playStyle");
		// Load drops each object not kept, so finding the same component after Play shows that the
		// manager survived the level change.
		Assert.Same(counter,GameObject.Find("-SingletonManager").GetComponent<Counter>());
		bool done=false;
		counter.ExecuteAfterCoroutine(Wait(),() => done=true);
		// 25 frames are about 0.42 s, short of the 0.5 s wait; 10 more bring 0.58 s, past it.
		Program.Run("frames 25");
		Assert.False(done);
		Program.Run("frames 10");
		Assert.True(done);
	}

	static IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.5f);
	}
}
