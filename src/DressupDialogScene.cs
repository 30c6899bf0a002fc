using UnityEngine;

public class DressupDialogScene : MonoBehaviour {

	/// <summary>
	/// Where the dialog's item goes: the spot where the last patch has landed.
	/// </summary>
	public static Vector3 itemPos;

	public static void itemPosition(GameObject spot)
	{
		itemPos = spot.transform.position;
	}
}
