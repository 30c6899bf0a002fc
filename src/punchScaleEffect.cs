using UnityEngine;

/// <summary>
/// Added at run time to the next tool's button to draw the eye; iTween.Stop ends it.
/// </summary>
public class punchScaleEffect : MonoBehaviour {

	void Start () {
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",1.1f,"y",1.1f,"loopType", iTween.LoopType.pingPong,"speed", 0.5f, "easeType", iTween.EaseType.linear));
	}
}
