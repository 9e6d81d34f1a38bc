using UnityEngine;

public class FBController
{
	// Logs in first when needed, then posts the best score with the store address.
	public void Sharing()
	{
		if(FB.IsLoggedIn)
			Post();
		else
			FB.Login("publish_actions",Post);
	}

	void Post()
	{
		FB.Feed(Twitter.StoreAddress,"Tap & Hit the Pot","Check out my Great Score "+GameModel.bestScore);
	}
}
