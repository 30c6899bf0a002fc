/*
 * Sets up the main menu: it records scene number 1 on GameManager, raises the foam sprite's draw
 * order, and on some starts slides a rating dialog in. Ads run when the removeads preference reads
 * true. On Android the back key opens a native confirm alert whose answer arrives through
 * exitGame. The remaining handlers load scene 2 or 7, or call the more-fun loader.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	
	void Start () {
		
		GameManager.Instance.i_SceneNo = 1;
		GameObject.Find("foam").renderer.sortingOrder = 40;
		
		// Splash adds one to this count on each of its starts. For example, 3 or 6 leave remainder
		// 0 and the dialog shows, while 4 or 5 do not.
		if(PlayerPrefs.GetInt("rating_dialog") % 3 == 0)
		{
			StartCoroutine(ShowRateUsDialog());
		}
		
		// The second argument makes an unset key count as true.
		if(PlayerPrefsX.GetBool("removeads", true))
		{
			AdsController.ShowHeyzapManually();
			AdsHandler.Instance.VisibleAdmob();
		}
		
		
		
	}
	
	public IEnumerator ShowRateUsDialog()
	{
		// Once GameManager's onceLaterPressed is set, the dialog is never moved in.
		if(!GameManager.Instance.onceLaterPressed)
		{
			yield return new WaitForSeconds(1);
			iTween.MoveTo(GameObject.Find("RatingDialog"), iTween.Hash("position", new Vector3(-0.1140528f, - 0.2920271f, 0), "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f, "oncompletetarget", this.transform.gameObject));
		}
		
	}
	
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// GetKeyDown is true only on the frame the key goes down, so one press asks for one
			// native alert.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Debug.Log("hiiiii");				//when you press back button 
				AdsHandler.Instance.loadAndroidNative(); 
			   	AdsHandler.Instance.obj.Call("showAlert",new string[]{"exitGame","MainMenu","Are you sure you want to exit ?"});				
			}
		}
	}

	/// <summary>
	/// It takes one string because the native alert answers through a Unity message. The text
	/// itself is ignored.
	/// </summary>
	public void exitGame(string message)			//on alert box yes clicked
	{
		Application.Quit();
	}
	
	IEnumerator tapOnSnow()								// animates run button (play button)
	{
		// Destroying the button first blocks a second tap while the press animation and the menu
		// slide run.
		Destroy(GameObject.Find("fg1").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("fg1"), iTween.Hash("y", -1.06, "easeType", iTween.EaseType.linear, "time", 0.2f));
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("fg1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		GameObject.Find("fg2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(GameObject.Find("more"), iTween.Hash("x", -3.29, "easeType", iTween.EaseType.easeInOutElastic, "time", 0.8f));
		iTween.MoveTo(GameObject.Find("play"), iTween.Hash("x", 3.01, "easeType", iTween.EaseType.easeInOutElastic, "time", 0.8f));
		iTween.MoveTo(GameObject.Find("store"), iTween.Hash("x", -2.41, "easeType", iTween.EaseType.easeInOutElastic, "time", 0.8f));
		iTween.MoveTo(GameObject.Find("removeAds"), iTween.Hash("x", -1.41, "easeType", iTween.EaseType.easeInOutElastic, "time", 0.8f));
	}
	
	void onPlay()
	{
		Application.LoadLevel(2);
	}
	
	void onMoreFun()
	{
		AdsHandler.Instance.LoadZalvozoMoreFun();
	}
	
	void onStore()
	{
		Application.LoadLevel(7);
	}
}
