using UnityEngine;

public class StoreSound : MonoBehaviour {

	GameObject BgSound;
	// Use this for initialization
	void Start () {
		BgSound = GameObject.Find("StoreSound");

		// Starts the sound only when the scene number is 1; otherwise it stays stopped here.
		if(GameManager.Instance.i_SceneNo == 1)
		{
			BgSound.audio.Play();
		}
	}
	
	public void CrossButtonUp()
	{
		Application.LoadLevel(GameManager.Instance.i_SceneNo);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
