// Stand-in for the Flurry Android analytics plug-in: prints each call.
using System;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey) { Console.WriteLine("[flurry] onStartSession " + apiKey); }

	public static void onEndSession() { Console.WriteLine("[flurry] onEndSession"); }
}
