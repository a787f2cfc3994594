/*
 * Connects Google Play billing through the Prime31 plugin and turns owned or newly bought products
 * into PlayerPrefs unlock flags. Start stores the instance in a static field, initializes billing,
 * subscribes four handlers and then asks for the inventory of four product ids. A successful
 * purchase and each purchase returned by an inventory query go through the same product-to-flag
 * mapping, so owned items are re-applied on every start. A failed purchase triggers a fresh
 * inventory query, which re-applies whatever the account already owns.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Prime31;


public class AndroidInApps : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static AndroidInApps obj;
	void Start ()
	{
		obj = this;
		// sets the public key to be used for all billing operations
		var key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		Prime31.GoogleIAB.init( key );

		// Listen to the billing events
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		// Query inventory
		var skuList = new[] { "com.galridex.wildsharkrevenge.noads", "com.galridex.wildsharkrevenge.unlocklevels", "com.galridex.wildsharkrevenge.unlocksharks", "com.galridex.wildsharkrevenge.unlockall" };
		
		GoogleIAB.queryInventory (skuList);
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId=="com.galridex.wildsharkrevenge.noads") {
			PlayerPrefs.SetInt("NoAdsBuy",1);
		}
		// Each check is a separate if and SetInt overwrites, so repeated deliveries of the same
		// product leave the same values.
		if (purchase.productId=="com.galridex.wildsharkrevenge.unlocklevels") {
			PlayerPrefs.SetInt("LevelsUnlocked",15);
		}
		if (purchase.productId=="com.galridex.wildsharkrevenge.unlocksharks") {
			PlayerPrefs.SetInt("CrocUStatus1", 1);
			PlayerPrefs.SetInt("CrocUStatus2", 1);
			PlayerPrefs.SetInt("CrocUStatus3", 1);
			PlayerPrefs.SetInt("CrocUStatus4", 1);
			PlayerPrefs.SetInt("CrocUStatus5", 1);
		}
		// Combines the effects of unlocksharks and unlocklevels in one product.
		if (purchase.productId=="com.galridex.wildsharkrevenge.unlockall") {
			PlayerPrefs.SetInt("CrocUStatus1", 1);
			PlayerPrefs.SetInt("CrocUStatus2", 1);
			PlayerPrefs.SetInt("CrocUStatus3", 1);
			PlayerPrefs.SetInt("CrocUStatus4", 1);
			PlayerPrefs.SetInt("CrocUStatus5", 1);
			PlayerPrefs.SetInt("LevelsUnlocked",15);
		}
	}


	
	void purchaseFailedEvent( string error, int errorCode )
	{
		var skuList = new[] { "com.galridex.wildsharkrevenge.noads", "com.galridex.wildsharkrevenge.unlocklevels", "com.galridex.wildsharkrevenge.unlocksharks", "com.galridex.wildsharkrevenge.unlockall" };
		GoogleIAB.queryInventory (skuList);
	}
	
	
	/// <summary>
	/// Leaves stored flags untouched, so unlocks written earlier persist.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Utils.logObject( purchases );
		Utils.logObject( skus );
		
		// The loop variable is a GooglePurchase, not an id; every owned product in the list is
		// applied, and an empty list changes nothing.
		foreach (var productId in purchases) {
			if (productId.productId=="com.galridex.wildsharkrevenge.noads") {
				PlayerPrefs.SetInt ("NoAdsBuy", 1);
				
			}
			if (productId.productId=="com.galridex.wildsharkrevenge.unlocklevels") {
				PlayerPrefs.SetInt("LevelsUnlocked",15);
			}
			if (productId.productId=="com.galridex.wildsharkrevenge.unlocksharks") {
				PlayerPrefs.SetInt("CrocUStatus1", 1);
				PlayerPrefs.SetInt("CrocUStatus2", 1);
				PlayerPrefs.SetInt("CrocUStatus3", 1);
				PlayerPrefs.SetInt("CrocUStatus4", 1);
				PlayerPrefs.SetInt("CrocUStatus5", 1);
			}
			if (productId.productId=="com.galridex.wildsharkrevenge.unlockall") {
				PlayerPrefs.SetInt("CrocUStatus1", 1);
				PlayerPrefs.SetInt("CrocUStatus2", 1);
				PlayerPrefs.SetInt("CrocUStatus3", 1);
				PlayerPrefs.SetInt("CrocUStatus4", 1);
				PlayerPrefs.SetInt("CrocUStatus5", 1);
				PlayerPrefs.SetInt("LevelsUnlocked",15);
			}
		}
	}
}
