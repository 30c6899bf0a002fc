/*
 * Adds one to the rating_dialog count on each start, which MainMenu reads to pace its rating
 * dialog. It then drives a truck with looping tire spins and loads scene 1 after five seconds.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	void Start () {
		
		int i = PlayerPrefs.GetInt("rating_dialog");
		i++;
		PlayerPrefs.SetInt("rating_dialog", i);
		
		// The ten-second drive is cut short by the five-second scene change.
		iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x",9.89f , "time", 10f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("trucktire1"), iTween.Hash("z", -3550, "speed", 80, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
		iTween.RotateTo(GameObject.Find("trucktire2"), iTween.Hash("z", -3550, "speed", 80, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
		StartCoroutine(postMainMenu());
	}
	
	void Update ()
	{
	
	}
	
	IEnumerator postMainMenu()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel(1);
	}
}
