using UnityEngine;

/// <summary>
/// One for the whole run: made on first use and kept across scene loads, so the store's back button
/// still reads the scene it was opened from.
/// </summary>
public class GameManager : MonoBehaviour {

	public int i_SceneNo;
	public bool touchDown;
	public bool isIceToApply;
	public bool dusterDone;
	public bool brushDone;
	public bool spoungeDone;
	public bool onceLaterPressed;
	public bool isPatch1;
	public bool isPatch2;
	public bool isPatch3;
	public bool b_IsDialogClicked;
	public string s_DialogObjectName;

	private static GameManager instance = null;
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject obj = new GameObject("GameManager");
				DontDestroyOnLoad(obj);
				instance = obj.AddComponent<GameManager>();
			}
			return instance;
		}
	}
}
