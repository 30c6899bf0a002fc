/*
 * Backs the rating dialog's three actions, each of which first sets
 * GameManager.Instance.onceLaterPressed. The feedback and rate actions slide this object to x -6
 * over half a second and then open a mailto address or the store page. The dismiss action destroys
 * the object named RatingDialog.
 */
using System;
using UnityEngine;

public class Rating : MonoBehaviour
{
	GameObject rateUsDialog;
	// Use this for initialization
	void Start()
	{
		rateUsDialog = GameObject.Find("RatingDialog");
	}
	
	// Update is called once per frame
	void Update()
	{

	}
	
	/**
	 * For feedback mail open
	 */
	public void SendEmail()
	{
	GameManager.Instance.onceLaterPressed = true;
		iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(-6f, this.gameObject.transform.position.y, 0f), "easeType", iTween.EaseType.linear, "time", 0.5f,"oncompletetarget",this.transform.gameObject));
		string email = "feedback@snowgame.example";
		string subject = MyEscapeURL("Feeback");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	/**
	 * For string parsing of Email link
	 */
	string MyEscapeURL (string url)
	{
		// EscapeURL writes spaces as +, which mailto links don't read as spaces, so each + becomes
		// %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	/**
	 * For rating Link open
	 */
	public void rateUs(){

		GameManager.Instance.onceLaterPressed = true;
		iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(-6f, this.gameObject.transform.position.y, 0f), "easeType", iTween.EaseType.linear, "time", 0.5f,"oncompletetarget",this.transform.gameObject));
		// Stores the current time as text under RatingDate, formatted by the device's current
		// culture.
		PlayerPrefs.SetString ("RatingDate", DateTime.Now.ToString () );
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zalvozo.snow.clean");
	}

	/**
	 * For destroying rating dialog
	 */
	public void destroyDialog(){
	GameManager.Instance.onceLaterPressed = true;
		Destroy (GameObject.Find ("RatingDialog"));
	}
}
