// A plain stand-in for the ad plug-in's script (an ad service): it keeps the flags that the game
// sets and shows no ad.
public class GoogleMobileAdsDemoScript
{
	public static bool isShow;
	public static bool isInit;
	public static bool isbanner;
}
