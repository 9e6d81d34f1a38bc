using UnityEngine;


/// <summary>
/// Signs the player in to the leaderboard, shows it, and reports the best score to it.
/// </summary>
public class LeaderBordTest
{
	const string LeaderBoardID="BestScore";

	public static void InitializationLeaderBoard()
	{
		LogIn();
	}

	public static void LogIn()
	{
		Social.localUser.Authenticate(success => Debug.Log("Leaderboard login "+success));
	}

	public static void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI();
	}

	// A report that goes through marks the score submitted, so the button shows its third texture.
	public static void LocalUserAuth()
	{
		Social.localUser.Authenticate(success =>
		{
			if(success)
				Social.ReportScore(GameModel.bestScore,LeaderBoardID,reported => GuiClass.isSubmitted=reported);
		});
	}
}
