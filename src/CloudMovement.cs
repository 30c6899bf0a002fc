/*
 * Slides the object linearly to x 12.78 over 30 seconds, once.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour
{
	/**
	 * Cloud Moving Animation
	 */
	void Start()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("x",12.78f,"easeType",iTween.EaseType.linear,"time",30f));
	}

	void Update()
	{
	}
}
