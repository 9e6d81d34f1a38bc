using UnityEngine;
using System;


/// <summary>
/// After each stretch of play the bonus level runs for a short spell, in which Shooter fires a
/// shot every frame while the aim is dragged.
/// </summary>
public class BonusLevel : MonoBehaviour 
{
	// Set by the tap that starts play, and again each time the bonus level starts or ends.
	public static DateTime	StartTime;
	// Seconds of play before each bonus level, and seconds that it lasts.
	const int				PlayTime=30;
	const int				BonusTime=5;

	// Update is called once per frame
	void Update () 
	{
		int seconds=(int)DateTime.Now.Subtract(StartTime).TotalSeconds;
		if(ScreenPopUp.isTap && seconds>=(Shooter.isBonusLevel ? BonusTime : PlayTime))
		{
			Shooter.isBonusLevel=!Shooter.isBonusLevel;
			StartTime=DateTime.Now;
		}
	}
}
