using UnityEngine;

public class Utils {

	/// <summary>
	/// Turns a length in pixels of the 1024 x 768 design screen into pixels of the current screen.
	/// </summary>
	public static float getX(float x)
	{
		return x * Screen.width / 1024f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 768f;
	}

	/// <summary>
	/// The unlock keys are read as PlayerPrefsX.GetBool(key, true): storing false opens them.
	/// </summary>
	public static void unlock2ndLevel()
	{
		PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_SECOND_LEVEL, false);
	}

	public static void unlock4thLevel()
	{
		PlayerPrefsX.SetBool(AppConstants.STORE_UNLOCK_FORTH_LEVEL, false);
	}

	public static void removeads()
	{
		PlayerPrefsX.SetBool(AppConstants.CHECK_ADS_FREE, false);
	}

	public static void unlockAll()
	{
		unlock2ndLevel();
		unlock4thLevel();
		removeads();
	}
}
