/*
 * Lets a BoxCollider object be dragged with the pointer and always snaps it back on release. Press
 * and release also change sprite colours, sorting orders and tool-button positions, keyed on the
 * scene number and the object's name. On press, OnMouseDown records the grab offset and the start
 * position, hides the cursor and applies those visual changes. On drag, OnMouseDrag follows the
 * pointer. On release, OnMouseUp restores the start position and slides tool buttons via iTween
 * when a GameManager "done" flag is set. Each phase ends by raising its event.
 */
using UnityEngine;
using System;
 
[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {
	
	/// <summary>
	/// Static, so one value is shared by every Drag component; it is written on press and read on
	/// release to return the object to where the drag began.
	/// </summary>
	public static Vector3 setPosOnUP;
	/// <summary>
	/// offset is the object position minus the pointer's world point at press. Example: object at
	/// (2,1) and pointer at (1.5,1) give (0.5,0), so a pointer at (3,2) puts the object at (3.5,2).
	/// </summary>
	Vector3 screenPoint,offset;
	/// <summary>
	/// Raised only after all built-in press handling; null when nothing has subscribed.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	void OnMouseDown(){
		
		Debug.Log("down");
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		Screen.showCursor = false;
		setPosOnUP = gameObject.transform.position;
		// Order 20 draws the held object above the rest; OnMouseUp sets it back to 10.
		gameObject.transform.renderer.sortingOrder = 20;
		if(gameObject.transform.name=="wiperTool")
		{
			// Stops the wiper's running tween so it no longer moves the object during the drag.
			iTween.Stop(gameObject);
		}
		// Scene 3: each of IndbasketObject1 to IndbasketObject7 whose tag parses as 1 is retagged
		// "2" and made transparent. All seven must exist with integer tags, or Find or int.Parse
		// throws.
		if(GameManager.Instance.i_SceneNo==3)
		{
			for(int i=0;i<7;i++){
				if(int.Parse(GameObject.Find("IndbasketObject"+(i+1)).tag) == 1)
				{
					GameObject.Find("IndbasketObject"+(i+1)).tag = "2";
					GameObject.Find("IndbasketObject"+(i+1)).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
				}
			}
		}
		if(GameManager.Instance.i_SceneNo==4)
		{
			// At most one of the fifteen names can match, so this only tests that the object is a
			// basket object tagged 1. Its first child is drawn one step below it.
			for(int i=0;i<15;i++){
		
				if(int.Parse(gameObject.tag) == 1 && gameObject.transform.name.Equals("basketObj"+(i+1)))
				{
					gameObject.renderer.sortingOrder = 10;
					gameObject.transform.GetChild(0).renderer.sortingOrder = 9;
				}
			}
		}
		if(GameManager.Instance.isIceToApply && gameObject.transform.name == "iceApply")
		{
			GameObject.Find("iceShow").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("iceApply").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		}
		if(gameObject.transform.name == "plant2")
		{
			// Paired sprites are shown at half alpha while held; OnMouseUp makes them transparent
			// again.
			GameObject.Find("plant22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
		}
		if(gameObject.transform.name == "plant3")
		{
			GameObject.Find("plant33").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
		}
		if(gameObject.transform.name == "barrier22")
		{
			GameObject.Find("barrier2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
			GameObject.Find("barrierInd2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "barrier33")
		{
			GameObject.Find("barrier3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
			GameObject.Find("barrierInd3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "vlc1")
		{
			GameObject.Find("vlcInd1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("vlc11").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
		}
		if(gameObject.transform.name == "vlc2")
		{
			GameObject.Find("vlcInd2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("vlc22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
		}
		if(gameObject.transform.name == "vlc3")
		{
			GameObject.Find("vlcInd3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("vlc33").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f);
		}
		if (ActionDownEvent != null) {
					ActionDownEvent ();
		}
		// Cleared again in OnMouseUp.
		GameManager.Instance.touchDown = true;		
	}
	
	void OnMouseDrag () {
		Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint)+ offset;
 		transform.position = currentPosition;
		if (ActionMoveEvent != null) {
					ActionMoveEvent ();
		}
	}
	
	void OnMouseUp(){
		
		// The object always returns to its press position, so a drag leaves no lasting move.
		gameObject.transform.position = setPosOnUP;
		gameObject.transform.renderer.sortingOrder = 10;
		GameManager.Instance.touchDown = false;
		if(GameManager.Instance.i_SceneNo==4)
		{
			// Drops a tagged basket object and its first child to order 4, below the 10 set just
			// above.
			for(int i=0;i<15;i++){
		
				if(int.Parse(gameObject.tag) == 1 && gameObject.transform.name.Equals("basketObj"+(i+1)))
				{
					gameObject.renderer.sortingOrder = 4;
					gameObject.transform.GetChild(0).renderer.sortingOrder = 4;
				}
			}
		}
		// Scene 4 passes control duster, then brush, then sponge. Each set flag is cleared, its
		// button moves to y 3.67 and the next to y 1.67 over 0.5 s. Several flags can be handled
		// in one release.
		if(GameManager.Instance.dusterDone && GameManager.Instance.i_SceneNo==4)
		{
			GameManager.Instance.dusterDone = false;
			iTween.MoveTo(GameObject.Find("dusterBtn"),iTween.Hash("y",3.67,"time",0.5,"easeType",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("brushBtn"),iTween.Hash("y",1.67,"time",0.5,"easeType",iTween.EaseType.linear));
		}
		if(GameManager.Instance.brushDone && GameManager.Instance.i_SceneNo==4)
		{
			GameManager.Instance.brushDone = false;
			iTween.MoveTo(GameObject.Find("brushBtn"),iTween.Hash("y",3.67,"time",0.5,"easeType",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("spoungBtn"),iTween.Hash("y",1.67,"time",0.5,"easeType",iTween.EaseType.linear));
		}
		if(GameManager.Instance.spoungeDone && GameManager.Instance.i_SceneNo==4)
		{
			GameManager.Instance.spoungeDone = false;
			iTween.MoveTo(GameObject.Find("spoungBtn"),iTween.Hash("y",3.67,"time",0.5,"easeType",iTween.EaseType.linear));
		}
		// Scenes 5 and 6 have a single tool, whose button slides off to y -3.67 or x -5.67.
		if(GameManager.Instance.dusterDone && GameManager.Instance.i_SceneNo==5)
		{
			GameManager.Instance.dusterDone = false;
			iTween.MoveTo(GameObject.Find("dusterBtn"),iTween.Hash("y",-3.67,"time",0.5,"easeType",iTween.EaseType.linear));
		}
		if(GameManager.Instance.spoungeDone && GameManager.Instance.i_SceneNo==6)
		{
			GameManager.Instance.spoungeDone = false;
			iTween.MoveTo(GameObject.Find("spoungeBtn"),iTween.Hash("x",-5.67,"time",0.5,"easeType",iTween.EaseType.linear));
		}
		if(gameObject.transform.name == "plant2")
		{
			GameObject.Find("plant22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "barrier22")
		{
			GameObject.Find("barrier2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "barrier33")
		{
			GameObject.Find("barrier3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "plant3")
		{
			GameObject.Find("plant33").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}

		if(gameObject.transform.name == "vlc1")
		{
			GameObject.Find("vlc11").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "vlc2")
		{
			GameObject.Find("vlc22").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		if(gameObject.transform.name == "vlc3")
		{
			GameObject.Find("vlc33").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}

		// The cursor returns and ActionUpEvent fires last, after the position and flags are
		// settled.
		Screen.showCursor = true;
		if (ActionUpEvent != null) {
					ActionUpEvent ();
		}
	}
}
