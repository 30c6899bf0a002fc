using UnityEngine;
 
/// <summary>
/// The rubbing tool with several spots, dragged like DragAlphaDEC and snapped back on release. Each
/// drag frame that it lies over a spot's sprite fades that sprite; a spot that has faded out sends
/// actionName to targetObject with its sprite, once.
/// </summary>
[RequireComponent (typeof(BoxCollider))]
public class DragAlphaDECMultiHalf : MonoBehaviour {
	
	public tk2dSprite[] spr;
	public string actionName;
	public GameObject targetObject;
	public static Vector3 setPosOnUP;
	float[] alphaVar;
	Vector3 screenPoint,offset;
	
	void OnMouseDown(){
		gameObject.transform.renderer.sortingOrder = 20;
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		Screen.showCursor = false;
		setPosOnUP = gameObject.transform.position;
	}
	
	void OnMouseDrag () {
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z)) + offset;
		if(alphaVar == null)
			alphaVar = new float[spr.Length];
		for(int i = 0; i < spr.Length; i++)
		{
			Bounds bounds = spr[i].GetBounds();
			Vector3 pos = transform.position - spr[i].transform.position;
			if(alphaVar[i] <= 1 && pos.x > bounds.min.x && pos.x < bounds.max.x && pos.y > bounds.min.y && pos.y < bounds.max.y)
			{
				alphaVar[i] = alphaVar[i] + 0.005f;
				if(alphaVar[i] > 1)
					targetObject.SendMessage(actionName, spr[i]);
				else
					spr[i].color = new Color(1f,1f,1f,1f - alphaVar[i]);
			}
		}
	}
	
	void OnMouseUp(){
		gameObject.transform.renderer.sortingOrder = 10;
		Screen.showCursor = true;
		gameObject.transform.position = setPosOnUP;
	}
}
