// Stand-in for the ads wrapper (AdMob, Leadbolt, Chartboost, Heyzap, the more-games page and the
// native Android alert): each call logs through Debug.Log what it was asked, and shows nothing.
using UnityEngine;

public class AdsHandler
{
	static readonly AdsHandler instance = new AdsHandler();
	public static AdsHandler Instance { get { return instance; } }
	public AndroidJavaObject obj = new AndroidJavaObject("NativeAlert");

	public void ShowAdmobInterstitial() { Debug.Log("AdsHandler.ShowAdmobInterstitial"); }
	public void VisibleAdmob() { Debug.Log("AdsHandler.VisibleAdmob"); }
	public void HideAdmob() { Debug.Log("AdsHandler.HideAdmob"); }
	public void ShowLeadboltAlert() { Debug.Log("AdsHandler.ShowLeadboltAlert"); }
	public void ShowChartboost() { Debug.Log("AdsHandler.ShowChartboost"); }
	public void LoadZalvozoMoreFun() { Debug.Log("AdsHandler.LoadZalvozoMoreFun"); }
	public void loadAndroidNative() { Debug.Log("AdsHandler.loadAndroidNative"); }
}

public class AdsController
{
	public static void ShowHeyzapManually() { Debug.Log("AdsController.ShowHeyzapManually"); }
}
