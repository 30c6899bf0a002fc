/*
 * Drives the in-app store scene. Its buttons start Google Play billing purchases for four products
 * and log each request to Flurry, and its back actions reload the scene numbered
 * GameManager.Instance.i_SceneNo. OnEnable initialises billing and subscribes to
 * GoogleIABManager's events, and OnDisable removes the same handlers. Successful purchases and
 * inventory results are mapped by product ID onto Utils unlock methods; the other handlers only
 * log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SSTouchScript : MonoBehaviour {

	GameObject bgSoundObject;
	void Start () {
		Debug.Log ("First");
		// The object named storeSound is removed only when the stored scene number is above 1; in
		// scene 1 it is left alone.
		if(GameManager.Instance.i_SceneNo > 1)
		{
			Destroy (GameObject.Find ("storeSound"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Android's back key arrives as Escape and returns to the stored scene, just as the back
		// buttons do.
		if( Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(GameManager.Instance.i_SceneNo);
		}
	}

	public void backButton()
	{
		Debug.Log ("Back button called ..! ");
		Application.LoadLevel (GameManager.Instance.i_SceneNo);
	}

	/// <summary>
	/// The purchase is requested and logged at once; the unlock itself waits for
	/// purchaseSucceededEvent.
	/// </summary>
	public void Buy_All_ButtonClick()
	{
		Debug.Log("All Buy");
		GoogleIAB.purchaseProduct(AppConstants.STORE_UNLOCK_ALL);
		FlurryAgent.Instance.logEvent(AppConstants.FLURRY_UNLOCK_ALL);
	}

	public void BuySecondLevel()
	{
		GoogleIAB.purchaseProduct(AppConstants.STORE_UNLOCK_SECOND_LEVEL);
		FlurryAgent.Instance.logEvent(AppConstants.FLURRY_UNLOCK_SECOND);
	}

	public void BuyForthLevel()
	{
		GoogleIAB.purchaseProduct(AppConstants.STORE_UNLOCK_FORTH_LEVEL);
		FlurryAgent.Instance.logEvent(AppConstants.FLURRY_UNLOCK_FORTH);
	}

	public void onRemoveAds()
	{
		GoogleIAB.purchaseProduct(AppConstants.STORE_REMOVEADS);
		FlurryAgent.Instance.logEvent(AppConstants.FLURRY_REMOVEADS);
	}

	public void onBackButton()
	{
		Application.LoadLevel (GameManager.Instance.i_SceneNo);
	}

	/// <summary>
	/// init runs on every enable, and each handler added here is removed in OnDisable, so a store
	/// that is re-enabled never holds two copies of a handler.
	/// </summary>
	private void OnEnable()
	{
		Debug.Log("OnEnable called..!");
		GoogleIAB.init(AppConstants.KEY);
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	/// <summary>
	/// Unsubscribing stops the GoogleIABManager events, reached through the class rather than an
	/// instance, from calling into this object after it is disabled or its scene unloads.
	/// </summary>
	private void OnDisable()
	{
		Debug.Log("OnDisable called..!");
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void billingSupportedEvent() {
		Debug.Log("**** billingSupportedEvent******");
	}
	
	void billingNotSupportedEvent(string error) {
		Debug.Log("**** billingNotSupportedEvent**** " + error);
	}
	
	/// <summary>
	/// Checks each entry of skus, not purchases, against the four scu_ product IDs and runs the
	/// matching Utils unlock. Unknown IDs fall through untouched, and an empty list changes
	/// nothing.
	/// </summary>
	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log(string.Format("**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		for(int i = 0; i < skus.Count; i++)
		{
			string sku = skus[i].productId;
			Debug.Log("Sku name-->" + sku);
			if(sku.Equals(AppConstants.STORE_UNLOCK_ALL))
			{
				Utils.unlockAll();
			}
			else if(sku.Equals(AppConstants.STORE_UNLOCK_SECOND_LEVEL))
			{
				Utils.unlock2ndLevel();
			}
			else if(sku.Equals(AppConstants.STORE_UNLOCK_FORTH_LEVEL))
			{
				Utils.unlock4thLevel();
			}
			else if(sku.Equals(AppConstants.STORE_REMOVEADS))
			{
				Utils.removeads();
			}
		}
	}
	
	void queryInventoryFailedEvent(string error) {
		Debug.Log("**** queryInventoryFailedEvent: " + error);
	}
	
	/// <summary>
	/// The verification data is only logged; no signature check happens in this class.
	/// </summary>
	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature) {
		Debug.Log("**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}
	
	/// <summary>
	/// Applies the same ID-to-unlock mapping as the inventory handler to one purchase; a failed
	/// purchase goes to purchaseFailedEvent instead, which only logs.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("**** purchaseSucceededEvent: " + purchase);
		Debug.Log("Sku name-->" + purchase.productId);
		if(purchase.productId.Equals(AppConstants.STORE_UNLOCK_ALL))
		{
			Utils.unlockAll();
		}
		else if(purchase.productId.Equals(AppConstants.STORE_UNLOCK_SECOND_LEVEL))
		{
			Utils.unlock2ndLevel();
		}
		else if(purchase.productId.Equals(AppConstants.STORE_UNLOCK_FORTH_LEVEL))
		{
			Utils.unlock4thLevel();
		}
		else if(purchase.productId.Equals(AppConstants.STORE_REMOVEADS))
		{
			Utils.removeads();
		}
	}
	
	void purchaseFailedEvent(string error) {
		Debug.Log("**** purchaseFailedEvent: " + error);
	}
	
	/// <summary>
	/// Consume results are only logged; no call in this class starts a consume.
	/// </summary>
	void consumePurchaseSucceededEvent(GooglePurchase purchase) {
		Debug.Log("**** consumePurchaseSucceededEvent: " + purchase);
	}
	
	void consumePurchaseFailedEvent(string error) {
		Debug.Log("**** consumePurchaseFailedEvent: " + error);
	}
}
