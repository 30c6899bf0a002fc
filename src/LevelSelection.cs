/*
 * Sets up the level menu: the foam particles draw at sorting order 2, GameManager records scene
 * number 2, lock2 and lock4 hide when their unlock preferences are false, and after one second the
 * four level buttons slide to their marker positions. Button releases reach levelSelector, which
 * can send a locked level to scene 7 instead.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {

	void Start() {
		GameObject.Find("foam").particleSystem.renderer.sortingOrder = 2;
		GameObject.Find("foam1").particleSystem.renderer.sortingOrder = 2;
		GameManager.Instance.i_SceneNo = 2;
		// The preferences fall back to true when unset, so each lock stays visible until false is
		// stored.
		if (!PlayerPrefsX.GetBool("scu_unlock_second_level", true)) {
			GameObject.Find("lock2").SetActive(false);
		}

		if (!PlayerPrefsX.GetBool("scu_unlock_forth_level", true)) {
			GameObject.Find("lock4").SetActive(false);		
		}
		
		StartCoroutine(setUpButtons());
		// Each level button raises its scene index (nameOfParent) on release.
		for(int i = 1; i <= 4; i++)
			GameObject.Find("level" + i).GetComponent<Dialogbtn>().TouchDown_Click_Event_with_int_params += levelSelector;
		if(PlayerPrefsX.GetBool("removeads", true))
		{
			AdsHandler.Instance.ShowAdmobInterstitial();
			AdsHandler.Instance.VisibleAdmob();
		}

		}

	void Update () {

		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// bgSound is destroyed before going back to scene 1, as CottageScene also does
				// when it loads scene 1.
				Destroy(GameObject.Find("bgSound"));		
				Application.LoadLevel(1);
			}
		}

	}

	IEnumerator setUpButtons(){
		// Each button eases to its marker over 1.5 s with an elastic overshoot.
		yield return new WaitForSeconds(1);
		iTween.MoveTo(GameObject.Find ("level1")
		              , iTween.Hash ("position", GameObject.Find ("level1Pos").transform.position
		               , "time", 1.5f
		               , "easeType", iTween.EaseType.easeOutElastic
		               ));
		iTween.MoveTo(GameObject.Find ("level2")
		              , iTween.Hash ("position", GameObject.Find ("level2Pos").transform.position
		               , "time", 1.5f
		               , "easeType", iTween.EaseType.easeOutElastic
		               ));
		iTween.MoveTo(GameObject.Find ("level3")
		              , iTween.Hash ("position", GameObject.Find ("level3Pos").transform.position
		               , "time", 1.5f
		               , "easeType", iTween.EaseType.easeOutElastic
		               ));
		iTween.MoveTo(GameObject.Find ("level4")
		              , iTween.Hash ("position", GameObject.Find ("level4Pos").transform.position
		               , "time", 1.5f
		               , "easeType", iTween.EaseType.easeOutElastic
		               ));
		}

	void levelSelector (int i) {
		AdsHandler.Instance.HideAdmob();
		// Index 4 checks the second-level preference and 6 the fourth; while it is true, scene 7
		// loads instead. For example, i = 6 with the fourth-level preference false loads scene 6.
		if (i == 4) {
			if(PlayerPrefsX.GetBool("scu_unlock_second_level", true)){
				Application.LoadLevel(7);
			}else{
				Application.LoadLevel (i);
			}
		}else if (i == 6) {
			if(PlayerPrefsX.GetBool("scu_unlock_forth_level", true)){
				Application.LoadLevel(7);
			}else{
				Application.LoadLevel (i);
			}
		}else{
			Application.LoadLevel (i);
		}
	}
}
