/*
 * Connects to Google Play billing through Prime31's GoogleIAB and records owned products as
 * PlayerPrefs flags. Start keeps this instance in the static obj, initializes billing, subscribes
 * the handlers and then queries the two SKUs. A completed purchase and a successful inventory
 * query set the same flags: "NoAdsBuy" to 1 and "TotalLevelsUnlocked" to 5. Because the query runs
 * on each start, earlier purchases are applied again at launch.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class AndroidInApps : MonoBehaviour
{
	public static AndroidInApps obj;
	
	void Start()
	{
		obj=this;
		string key="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );
		// Handlers are attached before queryInventory so they are in place when its result event
		// is raised.
		GoogleIABManager.purchaseSucceededEvent+= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;		
		string[] skus = { "com.robot.shark.transform.noads", "com.robot.shark.transform.unlocklevels" };
		GoogleIAB.queryInventory( skus );	
		checkLocks();
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if(purchase.productId=="com.robot.shark.transform.noads")
		PlayerPrefs.SetInt("NoAdsBuy",1);
		if(purchase.productId=="com.robot.shark.transform.unlocklevels")
		PlayerPrefs.SetInt("TotalLevelsUnlocked",5);
	}

	void purchaseFailedEvent( string error, int errorcode )
	{
		// After a failed purchase, the inventory is queried again so the flags follow whatever
		// Google Play reports as owned.
		string[] skus = { "com.robot.shark.transform.noads", "com.robot.shark.transform.unlocklevels" };
		GoogleIAB.queryInventory( skus );
	}
	void queryInventoryFailedEvent( string error )
	{
	
	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		// Products missing from the list leave their flags as they were, so nothing is cleared
		// here.
		foreach (GooglePurchase purchase in purchases) {
				if(purchase.productId=="com.robot.shark.transform.noads")
					PlayerPrefs.SetInt("NoAdsBuy",1);
				if(purchase.productId=="com.robot.shark.transform.unlocklevels")
					PlayerPrefs.SetInt("TotalLevelsUnlocked",5);
		}
		}
		
		void checkLocks()
		{
		}
	
}
