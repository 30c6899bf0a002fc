// Stand-in for the Flurry analytics plug-in: an event is logged through Debug.Log and sent nowhere.
using UnityEngine;

public class FlurryAgent
{
	static readonly FlurryAgent instance = new FlurryAgent();
	public static FlurryAgent Instance { get { return instance; } }
	public void logEvent(string eventName) { Debug.Log("FlurryAgent.logEvent " + eventName); }
}
