/*
 * Loops the object forever: iTween moves it linearly to (finalx, finaly) over time seconds, then
 * reposition snaps it back to (initialx, initialy), keeping its z, and starts the move again.
 */
using UnityEngine;

public class CloudEffect : MonoBehaviour {

		public float finalx= 3.559897f;
		public float finaly= 3.336352f;
		public float initialx = -1.446528f;
		public float initialy =-1.844444f;
		public float time=2.5f;
		bool twist;
		float newPOsx;
		float newPOsy;
	// Use this for initialization
	void Start () {
		moveLeft();
	}
	
	
	void moveLeft()
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType", iTween.EaseType.linear,"onComplete", "reposition", "onCompleteTarget",this.gameObject));
	}

	void reposition()
	{
		transform.position = new Vector3(initialx, initialy, transform.position.z);
		moveLeft();
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
