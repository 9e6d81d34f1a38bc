/*
 * Initializes FB, then logs whether a user is already logged in.
 */
using UnityEngine;

public class FBManager
{
	public void CallFBInit()
	{
		FB.Init(OnInitComplete);
	}

	void OnInitComplete()
	{
		Debug.Log("FB.Init completed, logged in = "+FB.IsLoggedIn);
	}
}
