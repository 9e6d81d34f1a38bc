// A plain stand-in for the Facebook SDK (a sign-in service): logging in always succeeds, and a
// story is printed on standard output instead of being posted.
using System;

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete)
	{
		onInitComplete();
	}

	public static void Login(string scope,Action callback)
	{
		IsLoggedIn=true;
		callback();
	}

	public static void Feed(string link,string linkName,string linkDescription)
	{
		Console.WriteLine("facebook story: "+linkName+": "+linkDescription+" "+link);
	}

	public static void Logout()
	{
		IsLoggedIn=false;
	}
}
