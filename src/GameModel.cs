using UnityEngine;


/// <summary>
/// The game's score, lost vases and pace, on the Main Camera of FirstScreen; the third lost vase
/// ends the game.
/// </summary>
public class GameModel : MonoBehaviour 
{
	public static int		score;
	public static int		bestScore;
	public static int		veselCounterEmpty;
	// Seconds between two vases, and a vase's speed in units per second.
	public static float		delayTime=2;
	public static float		speed=5;

	public int				isSound=1;
	public GameObject		gameOver;

	// Use this for initialization
	void Start () 
	{
		// A game brought back with Continue keeps its score and lives; any other starts afresh.
		if(!GuiClass.isPause)
		{
			score=0;
			veselCounterEmpty=0;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(veselCounterEmpty>=3)
		{
			GuiClass.isgameOver=true;
			gameOver.SetActive(true);
		}
		AudioListener.volume=isSound;
	}
}
