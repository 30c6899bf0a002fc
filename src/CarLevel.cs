/*
 * Runs a car-care level as a chain of stages, each unlocking the next: a shovel on two cracks, a
 * de-icing bottle, a trash basket, a sponge, a towel, then a pump on two tyres, after which a
 * final panel slides in. The on* handlers show hint sprites and slide a draggable dummy tool on
 * screen, and Update then checks every frame whether that tool lies inside a rectangle spanned by
 * two marker objects. Object tags hold each item's state as a numeric string, "1" for ready and
 * "2" for used or busy. Counters on this class decide when a stage is finished, and coroutines
 * then bring in the next tool.
 */
using UnityEngine;
using System.Collections;



public class CarLevel : MonoBehaviour
{
	
	/// <summary>
	/// The 11 scene objects pickObj1 to pickObj11, in that order, filled by initialize; Update and
	/// onBasket index them 0 to 10, so the list must be built before the first frame.
	/// </summary>
	ArrayList pickObjects;
	/// <summary>
	/// Counts trash items finished by postObject; reaching 11 opens the sponge stage.
	/// </summary>
	int pickObjDone;
	/// <summary>
	/// The 8 objects hardIce1 to hardIce8, which postSolutionBottle slides away together.
	/// </summary>
	ArrayList hardIceObjects;
	int iceCounter;

	/// <summary>
	/// Update tests this object's position against the crack and drop rectangles. Its tag is "1"
	/// while the shovel is empty and "2" while it carries a load.
	/// </summary>
	public GameObject showelRect;
	/// <summary>
	/// Scoops taken from crack 1 and crack 2. A scoop needs its count to be 0, so each stays 0 or
	/// 1, and snow1 + snow2 reaching 2 means both cracks are done.
	/// </summary>
	int snow1,snow2;
	/// <summary>
	/// Tyres fully pumped, incremented by postPumpAnimation.
	/// </summary>
	int pumpCount;
	/// <summary>
	/// Dust spots wiped, incremented by postSpounge; 6 ends the sponge stage.
	/// </summary>
	int spoungeCounter;
	
	// Use this for initialization
	void Start ()
	{	
		// Must come first, because Update reads pickObjects on the first frame and Start runs
		// before it.
		initialize();
		// The final panel's buttons raise the scene to load.
		foreach(Dialogbtn btn in GameObject.Find("FinalSceneObject").GetComponentsInChildren<Dialogbtn>())
			btn.TouchDown_Click_Event_with_int_params += onEventHandler;
		// Sorting order 20 draws both particle effects above sprites with lower orders.
		GameObject.Find("stars").particleSystem.renderer.sortingOrder = 20;
		GameObject.Find("bloodParticles").particleSystem.renderer.sortingOrder = 20;		
		// GetBool falls back to true when the key was never stored, so the ad shows unless the
		// flag was saved as false.
		if(PlayerPrefsX.GetBool("removeads",true))
		{
			AdsHandler.Instance.ShowLeadboltAlert();
		}
	}		
	
	// Update is called once per frame
	void Update ()
	{
		// On Android the back button arrives as Escape, which leaves to scene index 2.
		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel(2);
	
			}	
		}
		
		// An item is dropped when its position is strictly inside the rectangle with b1 as
		// lower-left and b2 as upper-right corner. b1 must lie below and left of b2, or no
		// position passes.
		for(int i =0; i < 11; i++)
		{
			GameObject target = (GameObject)pickObjects[i];
			if(target.transform.position.x > GameObject.Find("b1").transform.position.x)
			{
				if(target.transform.position.y > GameObject.Find("b1").transform.position.y)
				{
					if(target.transform.position.x < GameObject.Find("b2").transform.position.x)
					{
						if(target.transform.position.y < GameObject.Find("b2").transform.position.y)
						{
							// Tags must parse as integers. The tag goes from "1" to "2" before
							// postObject starts, so an item that stays inside the area for several
							// frames starts only one coroutine.
							if(int.Parse(target.tag) == 1)
							{							
								// Child 0 holds the item's hint sprite; alpha 0 hides it, undoing
								// what onBasket showed.
								target.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);	
								GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
								target.tag = "2"; 
								StartCoroutine(postObject(target,i));	
							}
						}
					}
				}
			}			
		}
		
		// Same rectangle test for the bottle between s1 and s2. The tag switch makes it fire once,
		// and removing Drag leaves the bottle to the tweens that carry it to s2 and tip it to 65
		// degrees.
		if(GameObject.Find("solutionBotle").transform.position.x > GameObject.Find("s1").transform.position.x)
		{
			if(GameObject.Find("solutionBotle").transform.position.y > GameObject.Find("s1").transform.position.y)
			{
				if(GameObject.Find("solutionBotle").transform.position.x < GameObject.Find("s2").transform.position.x)
				{
					if(GameObject.Find("solutionBotle").transform.position.y < GameObject.Find("s2").transform.position.y)
					{
						if(int.Parse(GameObject.Find("solutionBotle").tag) == 1)
						{								
							
							GameObject.Find("solutionBotle").tag = "2"; 
							GameObject.Find("solutionInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							Destroy(GameObject.Find("solutionBotle").GetComponent<Drag>());
							iTween.MoveTo(GameObject.Find("solutionBotle"),iTween.Hash("position",GameObject.Find("s2").transform.position,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
							iTween.RotateTo(GameObject.Find("solutionBotle"),iTween.Hash("z",65,"speed",130f));
							StartCoroutine(postSolutionBottle());
						}
					}
				}
			}
		}
		
		// The shovel scoops at crack 1 only when empty (tag "1"), touching, and with snow1 at 0.
		// Example: the first pass sets snow1 to 1 and the tag to "2", so later frames over the
		// crack do nothing.
		if(showelRect.transform.position.x > GameObject.Find("crack1point1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find("crack1point1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find("crack1point2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find("crack1point2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 1 && snow1 == 0 && GameManager.Instance.touchDown)
						{
							GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find("stars").transform.position = showelRect.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							snow1 ++;							
							if(snow1 == 1)
								GameObject.Find("crack1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);								
							
							showelRect.tag = "2";
							// FlipX is true after scooping here and false after crack 2; shovel2
							// is the loaded image.
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().FlipX = true;
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel2"));
							// showelBasket rises to y -2.32 while a load is carried and returns to
							// -5.32 when it is dropped.
							iTween.MoveTo(GameObject.Find("showelBasket"),iTween.Hash("y",- 2.32f,"time",0.5f));
						}
					}
				}
			}
		}
		
		// Drop area for a carried load, between sp1 and sp2. Tag "2" goes back to "1" so the
		// shovel can scoop the other crack.
		if(showelRect.transform.position.x > GameObject.Find("sp1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find("sp1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find("sp2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find("sp2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 2)
						{
							showelRect.tag = "1";
							GameObject.Find("stars").transform.position = showelRect.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel3"));
							iTween.MoveTo(GameObject.Find("showelBasket"),iTween.Hash("y",-5.32f,"time",0.5f));
							// Example: after crack 1 alone the sum is 1 + 0 and nothing starts;
							// after the second drop it is 2 and changeTools runs.
							if(snow1 + snow2 == 2)
								StartCoroutine(changeTools());
						}
					}
				}
			}
		}
		
		// Crack 2 mirrors crack 1, using snow2, crackInd2 and crack2.
		if(showelRect.transform.position.x > GameObject.Find("crack2point1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find("crack2point1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find("crack2point2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find("crack2point2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 1  && snow2 == 0 && GameManager.Instance.touchDown)
						{
							GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find("stars").transform.position = showelRect.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							snow2 ++;
							
							showelRect.tag = "2";
							if(snow2 == 1)
								GameObject.Find("crack2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);								
							
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().FlipX = false;
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel2"));
							iTween.MoveTo(GameObject.Find("showelBasket"),iTween.Hash("y",- 2.32f,"time",0.5f));
						}
					}
				}
			}
		}
		
		// Repeats the drop test above. That block has already set the tag to "1" this frame, so
		// this condition is false whenever the first one fired.
		if(showelRect.transform.position.x > GameObject.Find("sp1").transform.position.x)
		{
			if(showelRect.transform.position.y > GameObject.Find("sp1").transform.position.y)
			{
				if(showelRect.transform.position.x < GameObject.Find("sp2").transform.position.x)
				{
					if(showelRect.transform.position.y < GameObject.Find("sp2").transform.position.y)
					{
						if(int.Parse(showelRect.tag) == 2)
						{
							GameObject.Find("stars").transform.position = showelRect.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							showelRect.tag = "1";
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel3"));
							iTween.MoveTo(GameObject.Find("showelBasket"),iTween.Hash("y",-5.32f,"time",0.5f));
							if(snow1 + snow2 == 2)
								StartCoroutine(changeTools());
						}
					}
				}
			}
		}
		
		// Pump test for tyre 1, in the rectangle between tire1p1 and tire1p2.
		if(GameObject.Find("dummyPump").transform.position.x > GameObject.Find("tire1p1").transform.position.x)
		{
			if(GameObject.Find("dummyPump").transform.position.y > GameObject.Find("tire1p1").transform.position.y)
			{
				if(GameObject.Find("dummyPump").transform.position.x < GameObject.Find("tire1p2").transform.position.x)
				{
					if(GameObject.Find("dummyPump").transform.position.y < GameObject.Find("tire1p2").transform.position.y)
					{
						// A tyre can be pumped only while both the pump (tag "1") and that tyre
						// (tag "1") are ready; setting both to "2" stops a repeat on the same
						// tyre, and the second tyre waits until postPumpAnimation hands the pump
						// back.
						if(int.Parse(GameObject.Find("dummyPump").tag) == 1 && int.Parse(GameObject.Find("tire1").tag) == 1)
						{
							GameObject.Find("tireInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);		
							GameObject.Find("gas").GetComponent<AudioSource>().Play();			
							GameObject.Find("dummyPump").tag = "2";
							// Without Drag and BoxCollider the pump stays fixed on tirepos1 while
							// it animates.
							Destroy(GameObject.Find("dummyPump").GetComponent<Drag>());							
							Destroy(GameObject.Find("dummyPump").GetComponent<BoxCollider>());
							GameObject.Find("dummyPump").transform.position = GameObject.Find("tirepos1").transform.position;
							GameObject.Find("dummyPump").GetComponent<tk2dSpriteAnimator>().Play();
							GameObject.Find("tire1").tag = "2";
							StartCoroutine(postPumpAnimation(1));
						}
					}
				}
			}
		}
		// Same as tyre 1 for tyre 2; whichever tyre the pump reaches first is pumped first.
		if(GameObject.Find("dummyPump").transform.position.x > GameObject.Find("tire2p1").transform.position.x)
		{
			if(GameObject.Find("dummyPump").transform.position.y > GameObject.Find("tire2p1").transform.position.y)
			{
				if(GameObject.Find("dummyPump").transform.position.x < GameObject.Find("tire2p2").transform.position.x)
				{
					if(GameObject.Find("dummyPump").transform.position.y < GameObject.Find("tire2p2").transform.position.y)
					{
						if(int.Parse(GameObject.Find("dummyPump").tag) == 1 && int.Parse(GameObject.Find("tire2").tag) == 1)
						{
							GameObject.Find("tireInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);		
							GameObject.Find("gas").GetComponent<AudioSource>().Play();						
							GameObject.Find("dummyPump").tag = "2";
							Destroy(GameObject.Find("dummyPump").GetComponent<Drag>());							
							Destroy(GameObject.Find("dummyPump").GetComponent<BoxCollider>());
							GameObject.Find("dummyPump").transform.position = GameObject.Find("tirepos2").transform.position;
							GameObject.Find("dummyPump").GetComponent<tk2dSpriteAnimator>().Play();
							GameObject.Find("tire2").tag = "2";
							StartCoroutine(postPumpAnimation(2));
						}
					}
				}
			}
		}
		
	}
	/// <summary>
	/// Ends one tyre's pumping after 5 s, then 1 s later either returns the pump for the other tyre
	/// or, after the second tyre (pumpCount reaches 2), plays the win sequence.
	/// </summary>
	IEnumerator postPumpAnimation(int i)
	{
		yield return new WaitForSeconds(5);
		GameObject.Find("gas").GetComponent<AudioSource>().Stop();
		GameObject.Find("dummyPump").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		// i selects tire1 or tire2 by name, and that tyre receives the carsc_img_tyre sprite.
		GameObject.Find("stars").transform.position = GameObject.Find("tire"+i).transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("tire"+i).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("tire"+i).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("carsc_img_tyre"));
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1);
		pumpCount ++ ;
		if(pumpCount < 2)
		{
			GameManager.Instance.touchDown = false;
			// Drag and the BoxCollider were destroyed at the tyre; adding Drag back brings the
			// BoxCollider that it requires.
			GameObject.Find("dummyPump").AddComponent<Drag>();
			GameObject.Find("dummyPump").tag = "1";
		}
		else
		{
			// Stopping any running tween before the move keeps it from fighting the slide off to x
			// -5.14. The final panel then moves to x -0.95.
			iTween.Stop(GameObject.Find("dummyPump"));
			iTween.MoveTo(GameObject.Find("dummyPump"),iTween.Hash("x",-5.14f,"time",0.5));
			Destroy (GameObject.Find("dummyPump").GetComponent<Drag>());
			iTween.MoveTo(GameObject.Find("FinalSceneObject"),iTween.Hash("x",-0.95,"easeType",iTween.EaseType.linear,"time",0.5));
			GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
			if(PlayerPrefsX.GetBool("removeads",true))
			{
				AdsHandler.Instance.ShowChartboost();
			}		
		}
	}
	/// <summary>
	/// Runs once both cracks are cleared. It takes Drag from the shovel, slides solution and
	/// solutionBtn in to x -3.22, and moves the shovel off to x -5.66.
	/// </summary>
	IEnumerator changeTools()
	{
		yield return new WaitForSeconds(0.1f);		
		Destroy (GameObject.Find("dummyShowel").GetComponent<Drag>());
		iTween.MoveTo(GameObject.Find("solution"),iTween.Hash("x",-3.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("solutionBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
		GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
		
		iTween.MoveTo(GameObject.Find("dummyShowel"),iTween.Hash("x",-5.66f,"time",0.5));		
	}
	
	/// <summary>
	/// Waits 1 s, longer than the 0.5 s move to s2, before showing the opened bottle. Particles run
	/// for 2 s, all 8 ice objects then drop to y -5, and 2 s later the basket button slides in
	/// while the bottle leaves.
	/// </summary>
	IEnumerator postSolutionBottle()
	{
		yield return new WaitForSeconds(1);
		
		GameObject.Find("solutionBotle").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("solutionBotle").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("deicesolution_open_03"));		
		GameObject.Find("bloodParticles").particleSystem.Play();
		GameObject.Find("solutionSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2);
		GameObject.Find("bloodParticles").particleSystem.Stop();
		for(int i = 0; i < 8; i ++ )
		{
			GameObject gm = (GameObject)hardIceObjects[i];
			iTween.MoveTo(gm,iTween.Hash("y",-5f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));
		}
		yield return new WaitForSeconds(2);
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-3.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("basketBtn"),iTween.Hash("x",-3.22f,"time",0.5f));				
		iTween.MoveTo(GameObject.Find("solutionBotle"),iTween.Hash("x",6f,"time",0.5f,"easeType",iTween.EaseType.easeInOutExpo));	
	}
	/// <summary>
	/// Carries one dropped item in two 0.5 s hops, first to postmovePoint while spinning, then to
	/// postendPoint. Only after that is it deactivated and counted.
	/// </summary>
	IEnumerator postObject(GameObject obj,int i)
	{				
		iTween.MoveTo(obj, iTween.Hash("position",GameObject.Find("postmovePoint").transform.position, "time", 0.5f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.RotateTo(obj,iTween.Hash("z", 900, "speed", 130f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(obj, iTween.Hash("position",GameObject.Find("postendPoint").transform.position, "time", 0.5f,"easeType",iTween.EaseType.easeInOutExpo));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		obj.SetActive(false);
		pickObjDone ++;
		// Example: the item whose coroutine finishes 11th brings the count to 11. After 0.5 s the
		// sponge button slides in and dummyBasket moves off to x 5.14.
		if(pickObjDone == 11)
		{
			yield return new WaitForSeconds(0.5f);
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find("spounge"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("SpoungeBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
			
			iTween.MoveTo(GameObject.Find("dummyBasket"),iTween.Hash("x",5.14f,"time",0.5));
		}	
	}
		
	/// <summary>
	/// Starts the trash stage: shows every item's hint sprite, removes the basket's tk2dButton so
	/// it no longer reacts, slides it to x -4.9 and brings dummyBasket in to x 3.41.
	/// </summary>
	void onBasket()
	{
		for(int i =0; i < 11; i++)
		{
			GameObject target = (GameObject)pickObjects[i];
			target.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);			
		}
		Destroy(GameObject.Find("basket").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("basketBtn"),iTween.Hash("x",-4.9f,"time",0.5f));	
		
		iTween.MoveTo(GameObject.Find("dummyBasket"),iTween.Hash("x",3.41f,"time",0.5f));
		
	}
	/// <summary>
	/// Same pattern for the sponge; it shows dustInd1 to dustInd6, six hints matching the 6 calls
	/// postSpounge counts.
	/// </summary>
	void onSpounge()
	{
		for(int i = 0; i < 6; i ++ )
		{
			GameObject.Find("dustInd"+(i+1)).GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
		Destroy(GameObject.Find("spounge").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("spounge"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("SpoungeBtn"),iTween.Hash("x",-4.9f,"time",0.5f));	
		
		iTween.MoveTo(GameObject.Find("dummySpoungeBasket"),iTween.Hash("x",3.41f,"time",0.5f));
	}
	
	/// <summary>
	/// Finds objects by name, so pickObj1 to pickObj11 and hardIce1 to hardIce8 must all exist in
	/// the scene when Start runs.
	/// </summary>
	void initialize()
	{	
		pickObjects = new ArrayList();
		for(int i =0; i < 11; i ++ )
		{
			GameObject obj = GameObject.Find("pickObj"+(i+1));
			pickObjects.Add(obj);
		}
		hardIceObjects = new ArrayList();
		for(int k =0; k < 8; k ++ )
		{
			GameObject obj = GameObject.Find("hardIce"+(k+1));
			hardIceObjects.Add(obj);
		}
	}
	/// <summary>
	/// Handles one wiped dust spot by hiding its child hint and playing the effect there. The sixth
	/// call ends the stage: it removes the sponge's drag component, slides the sponge and
	/// dummySpoungeBasket off to x 5.14, shows waterImg and brings in the towel.
	/// </summary>
	void postSpounge(tk2dSprite spr)
	{
		spr.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		spoungeCounter ++;
		if(spoungeCounter == 6)
		{
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("towelBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("dummySpoungeBasket"),iTween.Hash("x",5.14f,"time",0.5));
			Destroy(GameObject.Find("Spounge").GetComponent<DragAlphaDECMultiHalf>());
			iTween.MoveTo(GameObject.Find("Spounge"),iTween.Hash("x",5.14f,"time",0.5));
			GameObject.Find("waterImg").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
	}

	/// <summary>
	/// Starts the towel stage with the same button-out, tool-in pattern as onBasket, using
	/// dummyTowel.
	/// </summary>
	void onGlove()
	{
		Destroy(GameObject.Find("towel").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("towelBtn"),iTween.Hash("x",-4.9f,"time",0.5f));

		iTween.MoveTo(GameObject.Find("dummyTowel"),iTween.Hash("x",3.41f,"time",0.5f));
	}
	/// <summary>
	/// Ends the towel stage. The stars are not moved first, so they play at their last position;
	/// the hand pump button then slides in to x -3.22.
	/// </summary>
	void posTowelDone()
	{
		GameManager.Instance.touchDown = false;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		Destroy (GameObject.Find("dummyTowel").GetComponent<DragAlphaDECMultiHalf>());
		
		iTween.MoveTo(GameObject.Find("dummyTowel"),iTween.Hash("x",5.14f,"time",0.5));		
		iTween.MoveTo(GameObject.Find("handPump"),iTween.Hash("x",-3.22,"time",0.5f));
		iTween.MoveTo(GameObject.Find("handPumpBtn"),iTween.Hash("x",-3.22f,"time",0.5f));
	}
	/// <summary>
	/// Opens the de-icing stage. It shows solutionInd, which Update hides on drop, and brings the
	/// bottle in to x 3.27.
	/// </summary>
	void onSolution()
	{
		GameObject.Find("solutionInd").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
		Destroy(GameObject.Find("solution").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("solution"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("solutionBtn"),iTween.Hash("x",-4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("solutionBotle"),iTween.Hash("x",3.27f,"time",0.5f));
		
	}
	/// <summary>
	/// Starts the shovel stage. Unlike the other handlers it destroys no button; it slides tools
	/// and dummyShowel to x -1.66 and shows both crack hints.
	/// </summary>
	void onShowel()
	{
		GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		iTween.MoveTo(GameObject.Find("tools"),iTween.Hash("x",-1.66f,"time",0.5));
		iTween.MoveTo(GameObject.Find("dummyShowel"),iTween.Hash("x",-1.66f,"time",0.5));	
	}
	/// <summary>
	/// Starts the last stage with both tyre hints shown and the pump brought in to x 3.254775.
	/// </summary>
	void onPump()
	{
		GameObject.Find("tireInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("tireInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		Destroy(GameObject.Find("handPump").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("handPump"),iTween.Hash("x",-5.22,"time",0.5f));
		iTween.MoveTo(GameObject.Find("handPumpBtn"),iTween.Hash("x",-5.22f,"time",0.5f));
		
		iTween.MoveTo(GameObject.Find("dummyPump"),iTween.Hash("x",3.254775f,"time",0.5));
		
	}
	/// <summary>
	/// Start subscribes this to every Dialogbtn under FinalSceneObject. Loading scene 1 also
	/// destroys the bgSound object.
	/// </summary>
	void onEventHandler(int i)
	{
		Application.LoadLevel(i);
		if(i == 1)
		{
			Destroy(GameObject.Find("bgSound"));
		}
	
	}
	
}
