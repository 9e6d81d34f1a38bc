/*
 * Gives back up to two lost lives and draws the remaining lives in the top-right corner, both
 * driven by the static GameModel.veselCounterEmpty count of missed vases.
 */
using UnityEngine;
using System;

public class Lives : MonoBehaviour 
{


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		currentTime=DateTime.Now;
		TimeSpan time=currentTime.Subtract(startTimeLives);
		int seconds=(int)time.TotalSeconds;
		// A life returns only after more than 40 seconds since the first tap or the last grant,
		// with a score above 20 and one or two lives lost; each grant restarts the timer.
		if(extraLifecount<2 && GameModel.score>20 && seconds>40 && GameModel.veselCounterEmpty>0 && GameModel.veselCounterEmpty<3)
		{
			extraLifecount++;
			GameModel.veselCounterEmpty--;
			startTimeLives=DateTime.Now;
			
		}
		
	}
	
	private int extraLifecount=0;
	public Texture2D	lifeTextue;
	
	public static DateTime  startTimeLives;
	private DateTime currentTime;
	
	void OnGUI()
	{
		
		// Each icon is Screen.height/12 square, so at a height of 720 they are 60 pixels wide at x
		// = width-60, width-120 and width-180; with three or more lost, none is drawn.
		if(GameModel.veselCounterEmpty==0)
		{
			GUI.DrawTexture(new Rect(Screen.width-Screen.height/12,0,Screen.height/12,Screen.height/12),lifeTextue);
			GUI.DrawTexture(new Rect(Screen.width-Screen.height/12*2,0,Screen.height/12,Screen.height/12),lifeTextue);
			GUI.DrawTexture(new Rect(Screen.width-Screen.height/12*3,0,Screen.height/12,Screen.height/12),lifeTextue);
		}
		
		if(GameModel.veselCounterEmpty==1)
		{
			GUI.DrawTexture(new Rect(Screen.width-Screen.height/12,0,Screen.height/12,Screen.height/12),lifeTextue);
			GUI.DrawTexture(new Rect(Screen.width-Screen.height/12*2,0,Screen.height/12,Screen.height/12),lifeTextue);
		}
		if(GameModel.veselCounterEmpty==2)
		{
			GUI.DrawTexture(new Rect(Screen.width-Screen.height/12,0,Screen.height/12,Screen.height/12),lifeTextue);

		}
		
		
	}
	
}
