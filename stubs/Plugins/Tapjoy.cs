// Stand-in for the Tapjoy offer-wall plug-in (TapjoyController, TapjoyBinding): prints each call and answers
// as for an unpaid user with no offers.
using System;
using UnityEngine;

public static class TapjoyController
{
	public static void init(string appId) { Console.WriteLine("[tapjoy] init " + appId); }

	public static void enablePaidAppWithActionID(string actionId) { Console.WriteLine("[tapjoy] enablePaidAppWithActionID " + actionId); }
}

public static class TapjoyBinding
{
	public static void init(string appId) { Console.WriteLine("[tapjoy] init " + appId); }

	public static void showOffers() { Console.WriteLine("[tapjoy] showOffers: no offers"); }

	public static bool isFeaturedAppReady()
	{
		Console.WriteLine("[tapjoy] isFeaturedAppReady false");
		return false;
	}

	public static void showFeaturedApp() { Console.WriteLine("[tapjoy] showFeaturedApp: none ready"); }

	/// <summary>
	/// Always gives 0 here, where the real plug-in reports the points the user has earned.
	/// </summary>
	public static int getTapPoints()
	{
		Console.WriteLine("[tapjoy] getTapPoints 0");
		return 0;
	}

	public static bool spendTapPoints(int points)
	{
		Console.WriteLine("[tapjoy] spendTapPoints " + points + " refused: 0 points");
		return false;
	}

	public static void getAvailableItems() { Console.WriteLine("[tapjoy] getAvailableItems: none"); }

	public static void showVirtualGoods() { Console.WriteLine("[tapjoy] showVirtualGoods: none"); }

	public static void createBanner(int x, int y) { Console.WriteLine("[tapjoy] createBanner " + x + " " + y); }

	public static void refreshBanner() { Console.WriteLine("[tapjoy] refreshBanner"); }

	public static void destroyBanner() { Console.WriteLine("[tapjoy] destroyBanner"); }

	public static void rotateToOrientation(DeviceOrientation orientation) { Console.WriteLine("[tapjoy] rotateToOrientation " + orientation); }
}
