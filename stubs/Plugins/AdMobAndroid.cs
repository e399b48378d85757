// Stand-in for the AdMob Android ad plug-in: prints each call.
using System;

public static class AdMobAndroid
{
	public static void init(string publisherId) { Console.WriteLine("[admob] init " + publisherId); }
}
