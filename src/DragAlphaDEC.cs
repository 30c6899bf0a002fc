/*
 * Drag handler that fades the spr sprite while the object is held inside the rectangle minX..maxX
 * by minY..maxY. When the fade completes, it plays stars and sends actionName to targetObject. The
 * object snaps back to its press position on release.
 */
using UnityEngine;
using System;
 
[RequireComponent (typeof(BoxCollider))]
public class DragAlphaDEC : MonoBehaviour {
	
	public float minX,minY,maxX,maxY;
	/// <summary>
	/// Static and separate from Drag.setPosOnUP, shared by all DragAlphaDEC instances.
	/// </summary>
	public static Vector3 setPosOnUP;
	public string actionName;
	public tk2dSprite spr;
	public bool toolAnimation;
	public AudioSource sound;
	public ParticleSystem stars;
	public GameObject targetObject;
	/// <summary>
	/// Latches on completion and is never reset here, so the fade finishes only once per component.
	/// </summary>
	bool chk = false;
	float alphaVar;
	Vector3 screenPoint,offset;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	void OnMouseDown(){
		
		gameObject.transform.renderer.sortingOrder = 20;
		stars.transform.renderer.sortingOrder = 200;
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		Screen.showCursor = false;
		setPosOnUP = gameObject.transform.position;
		if (ActionDownEvent != null) {
					ActionDownEvent ();
		}
		
	}
	
	void OnMouseDrag () {
		Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint)+ offset;
 		transform.position = currentPosition;
		if(gameObject.transform.position.x > minX)
		{
			if(gameObject.transform.position.y > minY)
			{
				if(gameObject.transform.position.x < maxX)
				{
					// Bounds are strict. Progress is counted per drag frame, about 200 frames of
					// 0.005, and is kept between drags.
					if(gameObject.transform.position.y < maxY && chk==false)
					{
						if(alphaVar > 1)
						{
							chk = true;
							sound.Stop();
							stars.Play();
							alphaVar = 1;
							// Sent only if targetObject is set and actionName is non-empty.
							if(targetObject && !actionName.Equals(string.Empty))
								targetObject.SendMessage(actionName);
						}
						else
						{
							alphaVar = alphaVar + 0.005f;
							if(!sound.isPlaying)
								sound.Play();
							spr.transform.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f - alphaVar);
						} 
							
					}		
				}				
			}				
		}
		if (ActionMoveEvent != null) {
					ActionMoveEvent ();
		}
	}
	
	void OnMouseUp(){
		gameObject.transform.renderer.sortingOrder = 10;
		
		Screen.showCursor = true;
		gameObject.transform.position = setPosOnUP;
		if (ActionUpEvent != null) {
					ActionUpEvent ();
		}
	}
}
