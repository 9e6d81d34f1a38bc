using UnityEngine;

public class Twitter : MonoBehaviour 
{
	const string Address="http://twitter.com/intent/tweet";
	public const string StoreAddress="https://play.google.com/store/apps/details?id=com.lanteno.IdolBreakers";
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	public void OnClick()
	{
		// Each parameter is URL-escaped separately; the tweet text carries the stored best score,
		// not the current game's score.
		Application.OpenURL(Address+
		                    "?text="    +WWW.EscapeURL("Tap & Hit the Pot,Check out my Great Score "+GameModel.bestScore)+
		                    "&url="    +WWW.EscapeURL(StoreAddress)+
		                    "&related="+WWW.EscapeURL("")+
		                    "&lang="   +WWW.EscapeURL("en"));
	}
}
