/*
 * Runs a level made of stages, where finishing one stage slides the next tool onto the screen.
 * Every frame, Update checks whether dragged objects sit strictly inside boxes spanned by pairs of
 * marker objects. It uses each object's tag as a one-shot state ("1" ready, "2" done or loaded),
 * so each hit fires once. Hits start coroutines or raise counters that unlock the next stage:
 * crack1/crack2 digging, the solution bottle, the basket and eleven trash items, six postSpounge
 * calls, the towel, and five barrier and vlc placements that open the final panel. Sprites are
 * hidden and shown by setting their colour alpha to 0 or 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BridgeScene : MonoBehaviour {
	/// <summary>
	/// Index i holds dustbinObj(i+1), filled once by initialize. Update and onBasket loop over
	/// indices 0 to 10, so they rely on exactly 11 entries.
	/// </summary>
	ArrayList pickObjects;
	/// <summary>
	/// Counts trash items whose postObject animation has finished. Reaching 11 opens the spounge
	/// stage.
	/// </summary>
	int pickObjDone;
	/// <summary>
	/// Holds hardIce1 to hardIce8, which postSolutionBottle slides down together.
	/// </summary>
	ArrayList hardIceObjects;
	int iceCounter;
	/// <summary>
	/// Dragged hit area of the showel. Its tag toggles between "1" (empty, can dig) and "2"
	/// (loaded, must be emptied inside the sp1/sp2 box).
	/// </summary>
	public GameObject showelRect;
	/// <summary>
	/// snow1 and snow2 each go from 0 to 1 once, when crack1 or crack2 is dug. Their sum reaching 2
	/// ends the digging stage.
	/// </summary>
	int snow1;
	int snow2;
	/// <summary>
	/// Counts postSpounge calls. The sixth call ends the spounge stage.
	/// </summary>
	int spoungeCounter;
	/// <summary>
	/// Counts barrier and vlc placements. At 5 the level ends, and the value is then set to 60 so
	/// the ending block runs once.
	/// </summary>
	int objCounter;

	// Use this for initialization
	void Start () {
		// Must run before the first Update, because Update indexes pickObjects without checking
		// it.
		initialize();
		// The final panel's buttons raise the scene to load.
		foreach(Dialogbtn btn in GameObject.Find("FinalSceneObject").GetComponentsInChildren<Dialogbtn>())
			btn.TouchDown_Click_Event_with_int_params += onEventHandler;
		GameObject.Find("stars").particleSystem.renderer.sortingOrder = 20;
		GameObject.Find("bloodParticles").particleSystem.renderer.sortingOrder = 20;
		// GetBool falls back to true, so the alert shows unless "removeads" has been stored as
		// false.
		if(PlayerPrefsX.GetBool("removeads", true))
		{
			AdsHandler.Instance.ShowLeadboltAlert();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back button arrives as KeyCode.Escape, and this leaves for scene 2.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(2);
		}
		// A trash item still tagged "1" counts when it lies strictly inside the box from b1
		// (lower-left) to b2 (upper-right). With b1 at (0,0) and b2 at (2,1), an item at (1,0.5)
		// counts, but one at (2,0.5) or (1,1) does not.
		for(int i=0;i<11;i++)
		{

			GameObject gm = (GameObject)pickObjects[i];
			if(gm.transform.position.x > GameObject.Find("b1").transform.position.x)
			{
				if(gm.transform.position.y > GameObject.Find("b1").transform.position.y)
				{
					if(gm.transform.position.x < GameObject.Find("b2").transform.position.x)
					{
						if(gm.transform.position.y < GameObject.Find("b2").transform.position.y)
						{
							// Tags must hold integer text or int.Parse throws. Setting the tag to
							// "2" below stops the same item from starting postObject again on
							// later frames.
							if(int.Parse(gm.tag) == 1)
							{
								// Hides the item's child sprite as soon as it is accepted.
								gm.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
								gm.tag = "2"; 
								StartCoroutine(postObject(gm, i));
							}
						}					
					}				
				}			
			}	
			
		}
		// The same strict-box test, using markers s1 and s2, for the solution bottle.
		if(GameObject.Find ("solutionBotle").transform.position.x > GameObject.Find ("s1").transform.position.x)
		{
			if(GameObject.Find ("solutionBotle").transform.position.y > GameObject.Find ("s1").transform.position.y)
			{
				if(GameObject.Find ("solutionBotle").transform.position.x < GameObject.Find ("s2").transform.position.x)
				{
					if(GameObject.Find ("solutionBotle").transform.position.y < GameObject.Find ("s2").transform.position.y)
					{
						// Tag "2" plus removing Drag locks the bottle so this runs once. The
						// bottle is then tweened onto s2 and tilted to 65 degrees while
						// postSolutionBottle plays the pour.
						if(int.Parse(GameObject.Find ("solutionBotle").tag) == 1)
						{
							GameObject.Find ("solutionBotle").tag = "2";
							GameObject.Find ("iceInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Destroy(GameObject.Find ("solutionBotle").GetComponent<Drag>());	
							iTween.MoveTo(GameObject.Find ("solutionBotle"), iTween.Hash("position", GameObject.Find ("s2").transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));

							iTween.RotateTo(GameObject.Find ("solutionBotle"),iTween.Hash("z",65,"speed",130f));
							StartCoroutine(postSolutionBottle());
						}
					}					
				}				
			}			
		}
		// Digging crack1: showelRect must be inside the box from crack1point1 to crack1point2.
		if(showelRect.transform.position.x > GameObject.Find ("crack1point1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find ("crack1point1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find ("crack1point2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find ("crack1point2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 1)
						{
							// Digging needs an empty showel (tag "1"), an undug crack (snow1 is 0)
							// and a touch in progress from GameManager. Afterwards the tag is "2",
							// so the showel must be emptied before the other crack can be dug.
							if(0 == snow1)
							{
								if(GameManager.Instance.touchDown)
								{
									snow1++;
									if(1 == snow1)
									{
										GameObject.Find ("crack1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
									}
									showelRect.tag = "2";									
									// Plays the stars burst and sound where the dig happened,
									// flips dummyShowel to the loaded sprite and raises
									// showelBasket to y -2.32.
									GameObject.Find ("stars").transform.position = showelRect.transform.position;							
									GameObject.Find ("stars").particleSystem.Play();
									GameObject.Find ("Sparkles").GetComponent<AudioSource>().Play();
									GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().FlipX = true;
									GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel2"));
									iTween.MoveTo(GameObject.Find ("showelBasket"),iTween.Hash("y",-2.32f,"time",0.5f));
								}
							}
						}
					}					
				}				
			}			
		}
		// Emptying inside the sp1/sp2 box resets the tag to "1" and lowers showelBasket to y
		// -5.32. Trace: dig crack1 (snow1=1, tag 2), empty (sum 1, nothing more), dig crack2
		// (snow2=1, tag 2), empty (sum 2), which hides crackInd and starts changeTools.
		if(showelRect.transform.position.x > GameObject.Find ("sp1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find ("sp1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find ("sp2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find ("sp2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 2)
						{
							showelRect.tag = "1";							
							GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel3"));
							iTween.MoveTo(GameObject.Find ("showelBasket"),iTween.Hash("y",-5.32f,"time",0.5f));	
							if(snow1+snow2 == 2)
							{
								GameObject.Find ("crackInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								StartCoroutine(changeTools());
							}
						}
					}					
				}				
			}			
		}
		
		// Digging crack2 mirrors crack1, using snow2 and flipping dummyShowel back to unflipped.
		if(showelRect.transform.position.x > GameObject.Find ("crack2point1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find ("crack2point1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find ("crack2point2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find ("crack2point2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 1)
						{
							if(0 == snow2)
							{
								if(GameManager.Instance.touchDown)
								{
									snow2++;
									showelRect.tag = "2";
									if(1 == snow2)
									{
										GameObject.Find ("crack2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
									}
									GameObject.Find ("stars").transform.position = showelRect.transform.position;							
									GameObject.Find ("stars").particleSystem.Play();
									GameObject.Find ("Sparkles").GetComponent<AudioSource>().Play();
									GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().FlipX = false;
									GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel2"));
									iTween.MoveTo(GameObject.Find ("showelBasket"),iTween.Hash("y",-2.32f,"time",0.5f));
								}
							}
						}
					}					
				}				
			}			
		}
		
		// Repeats the emptying test from above. It differs only in not hiding crackInd when the
		// sum reaches 2.
		if(showelRect.transform.position.x > GameObject.Find ("sp1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find ("sp1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find ("sp2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find ("sp2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 2)
						{
							showelRect.tag = "1";							
							GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel3"));
							iTween.MoveTo(GameObject.Find ("showelBasket"),iTween.Hash("y",-5.32f,"time",0.5f));		
							if(snow1+snow2 == 2)
							{
								StartCoroutine(changeTools());
							}							
						}
					}					
				}				
			}			
		}
		// Each of the five placement checks (barrier22, barrier33, vlc1, vlc2, vlc3) fires once,
		// guarded by its tag. It removes the object's Drag so it stays put, hides the dragged
		// sprite, shows its placed counterpart and adds one to objCounter.
		if(GameObject.Find ("barrier22").transform.position.x > GameObject.Find ("bar21").transform.position.x)
		{
			if(GameObject.Find ("barrier22").transform.position.y > GameObject.Find ("bar21").transform.position.y)
			{
				if(GameObject.Find ("barrier22").transform.position.x < GameObject.Find ("bar22").transform.position.x)
				{
					if(GameObject.Find ("barrier22").transform.position.y < GameObject.Find ("bar22").transform.position.y)
					{
						if(int.Parse(GameObject.Find ("barrier22").tag) == 1)
						{
							objCounter++;
							GameObject.Find ("barrier22").tag = "2";
							GameObject.Find ("stars").transform.position = GameObject.Find ("barrier22").transform.position;
							GameObject.Find ("stars").particleSystem.Play();
							GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
							GameObject.Destroy(GameObject.Find ("barrier22").GetComponent<Drag>());
							// barrier2 is the placed image that appears in place of the dragged
							// barrier22.
							GameObject.Find ("barrier2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
							GameObject.Find ("barrier22").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
						}
					}					
				}				
			}			
		}
		if(GameObject.Find ("barrier33").transform.position.x > GameObject.Find ("bar31").transform.position.x)
		{
			if(GameObject.Find ("barrier33").transform.position.y > GameObject.Find ("bar31").transform.position.y)
			{
				if(GameObject.Find ("barrier33").transform.position.x < GameObject.Find ("bar32").transform.position.x)
				{
					if(GameObject.Find ("barrier33").transform.position.y < GameObject.Find ("bar32").transform.position.y)
					{
						if(int.Parse(GameObject.Find ("barrier33").tag) == 1)
						{
							objCounter++;
							GameObject.Find ("barrier33").tag = "2";
							GameObject.Find ("stars").transform.position = GameObject.Find ("barrier33").transform.position;
							GameObject.Find ("stars").particleSystem.Play();
							GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
							GameObject.Destroy(GameObject.Find ("barrier33").GetComponent<Drag>());
							GameObject.Find ("barrier33").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find ("barrier3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						}
					}					
				}				
			}			
		}
		// The vlc objects pair with the marker boxes v1/v2, v3/v4 and v5/v6, and reveal vlc11,
		// vlc22 and vlc33.
		if(GameObject.Find ("vlc1").transform.position.x > GameObject.Find ("v1").transform.position.x)
		{
			if(GameObject.Find ("vlc1").transform.position.y > GameObject.Find ("v1").transform.position.y)
			{
				if(GameObject.Find ("vlc1").transform.position.x < GameObject.Find ("v2").transform.position.x)
				{
					if(GameObject.Find ("vlc1").transform.position.y < GameObject.Find ("v2").transform.position.y)
					{
						if(int.Parse(GameObject.Find ("vlc1").tag) == 1)
						{
							objCounter++;
							GameObject.Find ("vlc1").tag = "2";
							GameObject.Find ("stars").transform.position = GameObject.Find ("vlc1").transform.position;
							GameObject.Find ("stars").particleSystem.Play();
							GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
							GameObject.Destroy(GameObject.Find ("vlc1").GetComponent<Drag>());
							GameObject.Find ("vlc1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find ("vlc11").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						}
					}					
				}				
			}			
		}
		if(GameObject.Find ("vlc2").transform.position.x > GameObject.Find ("v3").transform.position.x)
		{
			if(GameObject.Find ("vlc2").transform.position.y > GameObject.Find ("v3").transform.position.y)
			{
				if(GameObject.Find ("vlc2").transform.position.x < GameObject.Find ("v4").transform.position.x)
				{
					if(GameObject.Find ("vlc2").transform.position.y < GameObject.Find ("v4").transform.position.y)
					{
						if(int.Parse(GameObject.Find ("vlc2").tag) == 1)
						{
							objCounter++;
							GameObject.Find ("vlc2").tag = "2";
							GameObject.Find ("stars").transform.position = GameObject.Find ("vlc2").transform.position;
							GameObject.Find ("stars").particleSystem.Play();
							GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
							GameObject.Destroy(GameObject.Find ("vlc2").GetComponent<Drag>());
							GameObject.Find ("vlc2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find ("vlc22").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						}
					}					
				}				
			}			
		}
		if(GameObject.Find ("vlc3").transform.position.x > GameObject.Find ("v5").transform.position.x)
		{
			if(GameObject.Find ("vlc3").transform.position.y > GameObject.Find ("v5").transform.position.y)
			{
				if(GameObject.Find ("vlc3").transform.position.x < GameObject.Find ("v6").transform.position.x)
				{
					if(GameObject.Find ("vlc3").transform.position.y < GameObject.Find ("v6").transform.position.y)
					{
						if(int.Parse(GameObject.Find ("vlc3").tag) == 1)
						{
							objCounter++;
							GameObject.Find ("vlc3").tag = "2";
							GameObject.Find ("stars").transform.position = GameObject.Find ("vlc3").transform.position;
							GameObject.Find ("stars").particleSystem.Play();
							GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
							GameObject.Destroy(GameObject.Find ("vlc3").GetComponent<Drag>());
							GameObject.Find ("vlc3").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find ("vlc33").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
						}
					}					
				}				
			}			
		}
		// Five placements bring the count to 5. Jumping to 60 stops this from matching again, and
		// no further increments can happen because all five tags are already "2".
		if(objCounter == 5)
		{
			objCounter = 60;
			// Slides the final panel to x -0.95 with an elastic ease. Its buttons then reach
			// onEventHandler.
			iTween.MoveTo(GameObject.Find ("FinalSceneObject"),iTween.Hash("x",-0.95,"easeType",iTween.EaseType.easeInOutElastic,"time",0.5));
			GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
			// Uses the same stored-flag rule as the alert in Start.
			if(PlayerPrefsX.GetBool("removeads", true))
			{
				AdsHandler.Instance.ShowChartboost();
			}
		}
	}
	
	/// <summary>
	/// After 0.1 s, ends digging. dummyShowel loses its Drag and slides to x -5.66, solution and
	/// solutionBtn slide in to x -3.22, and iceInd is shown again.
	/// </summary>
	IEnumerator changeTools()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Destroy(GameObject.Find ("dummyShowel").GetComponent<Drag>());
		iTween.MoveTo(GameObject.Find("solution"),iTween.Hash("x",-3.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("solutionBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
		GameObject.Find ("iceInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("dummyShowel"),iTween.Hash("x",-5.66f,"time",0.5));
	}
	
	/// <summary>
	/// Timeline after the bottle lands: 1 s, then the open sprite, particles and sound; 2 s, then
	/// the particles stop and the ice slides down; 2 s more, then the basket stage slides in and
	/// the bottle leaves to x 6.
	/// </summary>
	IEnumerator postSolutionBottle()
	{
		yield return new WaitForSeconds(1);
		GameObject.Find("solutionBotle").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("solutionBotle").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("deicesolution_open_03"));
		GameObject.Find ("bloodParticles").particleSystem.Play();
		GameObject.Find ("solutionSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2);
		GameObject.Find ("bloodParticles").particleSystem.Stop();
		// Loops over all 8 hardIceObjects entries, each tweened linearly to y -5 over 0.5 s.
		for(int i=0;i<8;i++)
		{
			GameObject gm = (GameObject)hardIceObjects[i];
			iTween.MoveTo(gm, iTween.Hash("y", -5f, "time",0.5f, "easeType",iTween.EaseType.linear));
		}
		yield return new WaitForSeconds(2);
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-3.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("basketBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("solutionBotle"), iTween.Hash("x", 6f, "time",0.5f, "easeType",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Animates one accepted trash item: 0.5 s to postmovePoint while spinning, 0.5 s to
	/// postendPoint, then a burst and deactivation. Each wait matches the length of the tween it
	/// follows.
	/// </summary>
	IEnumerator postObject(GameObject obj, int i)
	{
		iTween.MoveTo(obj, iTween.Hash("position", GameObject.Find ("postmovePoint").transform.position, "time",0.5f, "easeType",iTween.EaseType.linear));
		iTween.RotateTo(obj,iTween.Hash("z",900,"speed",130f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(obj, iTween.Hash("position", GameObject.Find ("postendPoint").transform.position, "time",0.5f, "easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("stars").transform.position = obj.transform.position;
		GameObject.Find ("stars").particleSystem.Play();
		GameObject.Find ("Sparkles").GetComponent<AudioSource>().Play();
		// Deactivated items stay in pickObjects. Update still reads their positions, but their tag
		// of "2" keeps them from matching.
		obj.SetActive(false);
		pickObjDone++;
		// The eleventh finished item, after another 0.5 s, clears touchDown, slides spounge and
		// SpoungeBtn in and sends dummyBasket off to x 5.14.
		if(pickObjDone == 11)
		{
			yield return new WaitForSeconds(0.5f);
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find ("spounge"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find ("SpoungeBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find ("dummyBasket"),iTween.Hash("x",5.14f,"time",0.5));
		}
	}
	
	/// <summary>
	/// Starts the trash stage. Each of the 11 items gets a Drag and a visible child sprite, the
	/// basket loses its tk2dButton, basket and basketBtn slide out to x -4.9, and dummyBasket
	/// slides in to x 3.41.
	/// </summary>
	void onBasket()
	{
		for(int i=0;i<11;i++)
		{

			GameObject gm = (GameObject)pickObjects[i];
			gm.AddComponent<Drag>();	
			gm.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
		GameObject.Destroy(GameObject.Find ("basket").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("basketBtn"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find ("dummyBasket"),iTween.Hash("x",3.41f,"time",0.5f));
	}
	
	/// <summary>
	/// Starts the spounge stage with the same pattern as onBasket: the button is destroyed, the
	/// tool slides out to x -4.9 and its dummy slides in to x 3.41. iceInd is shown.
	/// </summary>
	void onSpounge()
	{
		GameObject.Find ("iceInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Destroy(GameObject.Find ("spounge").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("spounge"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("SpoungeBtn"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find ("dummySpoungeBasket"),iTween.Hash("x",3.41f,"time",0.5f));
	}
	
	/// <summary>
	/// Finds objects by numbered name, so list position equals the number minus one.
	/// </summary>
	void initialize()
	{
		pickObjects = new ArrayList();
		for(int i=0;i<11;i++)
		{
			GameObject gm = GameObject.Find("dustbinObj"+(i+1));
			pickObjects.Add(gm);
		}
		hardIceObjects = new ArrayList();
		for(int i=0;i<8;i++)
		{
			GameObject gm = GameObject.Find("hardIce"+(i+1));
			hardIceObjects.Add(gm);
		}
	}
	
	/// <summary>
	/// Plays a burst at the given sprite and counts the call. On the sixth call it hides iceInd,
	/// clears touchDown, brings the towel in, sends dummySpoungeBasket and Spounge off to x 5.14
	/// (Spounge losing its DragAlphaDECMultiHalf) and shows waterImg. Calls after the sixth only
	/// play the effects.
	/// </summary>
	void postSpounge(tk2dSprite spr)
	{
		GameObject.Find ("stars").transform.position = spr.transform.position;
		GameObject.Find ("stars").particleSystem.Play();
		GameObject.Find ("Sparkles").GetComponent<AudioSource>().Play	();
		spoungeCounter++;
		if(spoungeCounter == 6)
		{
			GameObject.Find ("iceInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			GameManager.Instance.touchDown=false;
			iTween.MoveTo(GameObject.Find ("towel"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find ("towelBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find ("dummySpoungeBasket"),iTween.Hash("x",5.14f,"time",0.5));
			GameObject.Destroy(GameObject.Find ("Spounge").GetComponent<DragAlphaDECMultiHalf>());
			iTween.MoveTo(GameObject.Find ("Spounge"),iTween.Hash("x",5.14f,"time",0.5));
			GameObject.Find ("waterImg").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
	}
	
	/// <summary>
	/// Starts the towel stage using the onBasket pattern, and shows crackInd for its duration.
	/// </summary>
	void onGlove()
	{
		GameObject.Find ("crackInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

		GameObject.Destroy(GameObject.Find ("towel").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find ("towelBtn"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find ("dummyTowel"),iTween.Hash("x",3.41f,"time",0.5f));
	}
	
	/// <summary>
	/// Ends the towel stage and opens the last one. It adds Drag to barrier22, barrier33 and vlc1
	/// to vlc3, and shows their five indicators; the placement checks in Update then count these
	/// objects up to objCounter 5.
	/// </summary>
	void posTowelDone()
	{
		GameManager.Instance.touchDown=false;
		GameObject.Find ("crackInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Destroy(GameObject.Find ("dummyTowel").GetComponent<DragAlphaDECMultiHalf>());
		iTween.MoveTo(GameObject.Find ("dummyTowel"),iTween.Hash("x",5.14f,"time",0.5));
		GameObject.Find ("barrierInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("barrierInd3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("barrier22").AddComponent<Drag>();
		GameObject.Find ("barrier33").AddComponent<Drag>();
		GameObject.Find ("vlcInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("vlcInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("vlcInd3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("vlc1").AddComponent<Drag>();
		GameObject.Find ("vlc2").AddComponent<Drag>();
		GameObject.Find ("vlc3").AddComponent<Drag>();
		
	}
	
	/// <summary>
	/// Starts the solution stage. The bottle slides in to x 3.27, where it can be dragged into the
	/// s1/s2 box.
	/// </summary>
	void onSolution()
	{
		GameObject.Destroy(GameObject.Find ("solution").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find ("solution"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find ("solutionBtn"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find ("solutionBotle"),iTween.Hash("x",3.27f,"time",0.5f));
	}
	
	/// <summary>
	/// Slides tools and dummyShowel to x -1.66 over 0.5 s. It changes no tag or counter.
	/// </summary>
	void onShowel()
	{
		iTween.MoveTo(GameObject.Find ("tools"),iTween.Hash("x",-1.66f,"time",0.5));
		iTween.MoveTo(GameObject.Find ("dummyShowel"),iTween.Hash("x",-1.66f,"time",0.5));
	}
	
	/// <summary>
	/// Receives a scene index from a final-panel button. Application.LoadLevel switches scenes only
	/// after the current frame, so the Destroy below still finds bgSound when index 1 is chosen.
	/// </summary>
	void onEventHandler(int i)
	{
		Application.LoadLevel(i);
		if(i==1)
		{
			Destroy(GameObject.Find("bgSound"));
		}
	}
}
