// Stand-in for 2D Toolkit (tk2dSprite, tk2dButton, tk2dSpriteAnimator): there is no art, so every
// sprite name is a blank placeholder of one world unit with an id of its own.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public bool FlipX;
	public int spriteId;
	public tk2dSpriteCollectionData Collection { get { return tk2dSpriteCollectionData.blank; } }
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)); }
}

public class tk2dSpriteCollectionData
{
	internal static readonly tk2dSpriteCollectionData blank = new tk2dSpriteCollectionData();
	readonly List<string> names = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

/// <summary>A click, press and release over its collider, sends messageName to targetObject.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseUp()
	{
		if (targetObject && Host.Holds(transform, Camera.main.ScreenToWorldPoint(Input.mousePosition)))
			targetObject.SendMessage(messageName);
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }
	public void Play() { Playing = true; }
	public void StopAndResetFrame() { Playing = false; }
}
