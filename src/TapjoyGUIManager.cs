/*
 * Draws an immediate-mode test panel on every OnGUI pass. The left column has buttons that
 * initialise the Tapjoy binding and call its offers, featured app, tap point and virtual goods
 * methods. The right column creates, refreshes and destroys a banner and forces the banner's
 * orientation. Each button calls its single binding method when GUI.Button reports a click. Only
 * the featured-ready result is read here, and it goes to the log.
 */
using UnityEngine;

public class TapjoyGUIManager : MonoBehaviour
{

	void OnGUI()
	{
		// Each button is 35 px high with a 5 px gap below it, so each row steps 40 px from a start
		// at (5, 5).
		float yPos = 5;
		float xPos = 5;
		float width = 180;
		float height = 35;
		float heightPlus = height + 5;
		
		// test tapjoy
		if( GUI.Button( new Rect( xPos, yPos, width, height ), "Init" ) )
		{
			TapjoyBinding.init( "YOUR_TAPJOY_APP_ID" );
		}
		
		// yPos is advanced inside the Rect argument, so the buttons land at y = 5, 45, 85 and so
		// on down the column.
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Show Offers" ) )
		{
			TapjoyBinding.showOffers();
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Is Featured Ready?" ) )
		{
			Debug.Log( "is featured app ready? " + TapjoyBinding.isFeaturedAppReady() );
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Show Featured" ) )
		{
			TapjoyBinding.showFeaturedApp();
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Get Tap Points" ) )
		{
			TapjoyBinding.getTapPoints();
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Spend 2 Tap Points" ) )
		{
			TapjoyBinding.spendTapPoints( 2 );
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Get Available Items" ) )
		{
			TapjoyBinding.getAvailableItems();
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Show Virtual Goods" ) )
		{
			TapjoyBinding.showVirtualGoods();
		}
		
		// Anchors the 180 px right column so it ends 5 px from the screen's right edge, and resets
		// y to the top.
		xPos = Screen.width - width - 5;
		yPos = 5;
		
		if( GUI.Button( new Rect( xPos, yPos, width, height ), "Create Banner" ) )
		{
			TapjoyBinding.createBanner( 0, 0 );
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Refresh Banner" ) )
		{
			TapjoyBinding.refreshBanner();
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Destroy Banner" ) )
		{
			TapjoyBinding.destroyBanner();
		}
		
		// force an orientation of the banner
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Force Portrait Banner" ) )
		{
			TapjoyBinding.rotateToOrientation( DeviceOrientation.Portrait );
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Force LandcapeLeft Banner" ) )
		{
			TapjoyBinding.rotateToOrientation( DeviceOrientation.LandscapeLeft );
		}
		
		if( GUI.Button( new Rect( xPos, ( yPos += heightPlus ), width, height ), "Force LandcapeRight Banner" ) )
		{
			TapjoyBinding.rotateToOrientation( DeviceOrientation.LandscapeRight );
		}
	}

}
