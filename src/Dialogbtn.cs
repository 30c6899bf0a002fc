/*
 * Makes a tk2dSprite clickable by testing the mouse against its screen rectangle every frame. A
 * press inside raises TouchDown_Click_Event; a release inside raises
 * TouchDown_Click_Event_with_int_params with nameOfParent, so one handler can tell the buttons
 * apart.
 */
using System;
using UnityEngine;

public class Dialogbtn : MonoBehaviour
{
	public event Action TouchDown_Click_Event;
	public event Action<int> TouchDown_Click_Event_with_int_params;
	private tk2dSprite sprite;
	public int nameOfParent;
	public Sprite texture1;
	public Sprite texture2;
	private GameObject obj ;
	private MeshRenderer render;
	private iTween.EaseType easeType;

	void Start ()
	{
		sprite = this.GetComponent<tk2dSprite>();
	}

	void Update ()
	{

		// Flips y to a top-left origin so the point matches the rectangle built by createRect.
		Vector2 inputPos = new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0))
		{
			if (createRect().Contains(inputPos))
			{
				if (TouchDown_Click_Event != null){
					TouchDown_Click_Event();
				}
			}
		}

		else if (Input.GetMouseButtonUp(0))
		{
			if (createRect().Contains(inputPos))
			{
				if (TouchDown_Click_Event_with_int_params != null){
					TouchDown_Click_Event_with_int_params(nameOfParent);
				}
			}
		}
	}

	/// <summary>
	/// Centres a box on the sprite's screen point, with its bounds scaled by 100 and passed through
	/// Utils.getX and Utils.getY.
	/// </summary>
	Rect createRect()
	{
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - (Utils.getX(sprite.GetBounds().size.x *100f))/2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - (Utils.getY(sprite.GetBounds().size.y *100f))/2, Utils.getX(sprite.GetBounds().size.x*100f), Utils.getY(sprite.GetBounds().size.y*100f));
	}
}
