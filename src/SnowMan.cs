/*
 * Runs a staged repair scene in a fixed order: four ice pieces, eighteen pickups into a basket,
 * six dust spots with a sponge, two hammer cracks, three patches plus the nose, and then the final
 * panel. Each stage's button slides in to x -3.22 when the previous stage's counter reaches its
 * total. Its click handler then arms the next dragged tool. Every frame, Update checks whether a
 * dragged object lies inside a target box. On a hit it flips string tags from "1" to "2" so the
 * hit fires once, and a coroutine plays the effect, bumps the counter and opens the next stage.
 */
using UnityEngine;
using System.Collections;

public class SnowMan : MonoBehaviour {
	
	/// <summary>
	/// Holds iceSpace1 to iceSpace4 in order, so index i pairs with the corner objects ice(i+1) and
	/// ice(i+1)(i+1) and with dummyIce(i+1) in Update.
	/// </summary>
	ArrayList iceCut;							//for collider calculation
	public GameObject isApply;					//rectangle for ice apply
	/// <summary>
	/// onIceFix compares it with 4 exactly, so it must rise once per applied piece.
	/// </summary>
	int iceApplyCounter;						//counter to check if all ice's are applied
	/// <summary>
	/// Holds pickObj1 to pickObj18 at indexes 0 to 17. Update and onBasket read all 18 slots.
	/// </summary>
	ArrayList pickObjects;						//all objs for basket pickup
	int pickObjDone;							//done pickup objects
	/// <summary>
	/// postSpounge adds one per spot, and the value 6 brings in the towel button.
	/// </summary>
	int spoungeCounter;							//which objs are done for spounge and overall spounge counter
	public GameObject hummerRect;				//hummer to drop rectangle			
	/// <summary>
	/// Counts finished cracks. Below 2 the hammer is armed again, and at 2 the needle stage opens.
	/// </summary>
	int hummerCOUNT;							//for crack animation counter
	public GameObject patchObj;					//moving patchobj rect
	public GameObject patch1;					//to get positions of blank patch
	public GameObject patch2;
	public GameObject patch3;
	/// <summary>
	/// Scene-local copies of the patch flags. Unlike the GameManager ones, they start false with
	/// every load of this scene, and the completion check in Update reads these.
	/// </summary>
	bool isPatch1;
	bool isPatch2;
	bool isPatch3;
	/// <summary>
	/// Only onNose sets it. The final panel needs it together with all three patch flags.
	/// </summary>
	bool isNoseDone;
	
	/// <summary>
	/// Start runs before the first Update, and Update indexes both lists on every frame, so the
	/// lists must be filled here.
	/// </summary>
	void Start () {
		initialize();
		// The final panel's buttons raise the scene to load.
		foreach(Dialogbtn btn in GameObject.Find("FinalSceneObject").GetComponentsInChildren<Dialogbtn>())
			btn.TouchDown_Click_Event_with_int_params += onEventHandler;
		// A higher sorting order draws the sparkle particles in front of renderers with a lower
		// order in the same sorting layer.
		GameObject.Find("stars").particleSystem.renderer.sortingOrder = 20;
		
		// Passing true as the default means an unset key still counts as true.
		if(PlayerPrefsX.GetBool("removeads", true))
		{
			AdsHandler.Instance.ShowLeadboltAlert();
		}
	}
	
	void Update ()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// The back key leaves for scene 2 at once, with no confirmation.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel(2);
			}
		}
		
		for(int i = 0; i < 18; i++)
		{
			// A pickup counts as inside when it lies strictly between b1, used as the lower-left
			// corner, and b2, the upper-right one. With b1 at (0,0) and b2 at (2,1), an object at
			// (1,0.5) hits and one at (2,0.5) does not. Every tag read here must be a numeric
			// string, since int.Parse throws otherwise.
			GameObject obj_ = (GameObject)pickObjects[i];
			if(obj_.transform.position.x > GameObject.Find("b1").transform.position.x)
			{
				if(obj_.transform.position.y > GameObject.Find("b1").transform.position.y)
				{
					if(obj_.transform.position.x < GameObject.Find("b2").transform.position.x)
					{
						if(obj_.transform.position.y < GameObject.Find("b2").transform.position.y && int.Parse(obj_.tag) == 1)
						{
							//success pickup and store in basket
							GameObject.Find("item_trash").GetComponent<AudioSource>().Play();
							obj_.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							// Flipping the tag to "2" stops the same object from starting
							// postObject again on the following frames while it flies off.
							obj_.tag = "2";
							StartCoroutine(postObject(obj_, i));
						}
					}
				}
			}	
		}
		
//		this loop checks the collision of rectangle and ice rect to fix ice
		
		for(int i = 0; i < 4; i++)
		{
			// For i = 2, the box corners are ice3 and ice33, the piece is iceCut[2] and the effect
			// runs on dummyIce3. A hit also needs isIceToApply, which onIceAgain sets and this
			// block clears, so one drag applies at most one piece.
			GameObject iceRect_ = (GameObject)iceCut[i];
			if(isApply.transform.position.x > GameObject.Find("ice" + (i + 1)).transform.position.x)
			{
				if(isApply.transform.position.y > GameObject.Find("ice" + (i + 1)).transform.position.y)
				{
					if(isApply.transform.position.x < GameObject.Find("ice" + (i + 1) + (i + 1)).transform.position.x)
					{
						if(isApply.transform.position.y < GameObject.Find("ice" + (i + 1) + (i + 1)).transform.position.y && int.Parse(iceRect_.tag) == 1 && GameManager.Instance.isIceToApply)
						{
							iceRect_.tag = "2";
							iceRect_.transform.GetChild(3).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
							iceRect_.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							isApply.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
							// Removing Drag here stops further dragging until onIceAgain adds a
							// fresh Drag for the next piece.
							Destroy(isApply.GetComponent<Drag>());	
							Destroy(isApply.GetComponent<BoxCollider>());
							// Drag.setPosOnUP holds where this drag started, so the piece goes
							// back there.
							isApply.transform.position = Drag.setPosOnUP;			//set the drag rect position on normal after success
							GameManager.Instance.isIceToApply = false;
							StartCoroutine(onIceFix(GameObject.Find("dummyIce" + (i + 1))));
						}
					}
				}
			}
			
		}
		
//		here ends ice fix loop
		
		
//		below two conditions are for hammring on foam
//		both the conditions are same but to differentiate two foam cracks individually it is written twice.
		
		if(hummerRect.transform.position.x > GameObject.Find("crack1point1").transform.position.x)
		{
			// A strike needs both the hammer's tag and crack1's tag at "1". After a hit both
			// become "2", and postHummerAnimation later resets only the hammer's tag, so each
			// crack is struck once.
			if(hummerRect.transform.position.y > GameObject.Find("crack1point1").transform.position.y)
			{
				if(hummerRect.transform.position.x < GameObject.Find("crack1point2").transform.position.x)
				{
					if(hummerRect.transform.position.y < GameObject.Find("crack1point2").transform.position.y && int.Parse(hummerRect.tag) == 1 && int.Parse(GameObject.Find("crack" + 1).tag) == 1)
				   {
						GameObject.Find("crack" + 1).tag = "2";
						GameObject.Find("room_hammer").GetComponent<AudioSource>().Play();
						GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
						hummerRect.tag = "2";
						Destroy(GameObject.Find("dummyhummer").GetComponent<Drag>());	
						Destroy(GameObject.Find("dummyhummer").GetComponent<BoxCollider>());
						// The hammer snaps to crack1Pos so its swing animation plays over that
						// crack.
						GameObject.Find("dummyhummer").transform.position = GameObject.Find("crack1Pos").transform.position;
						GameObject.Find("dummyhummer").GetComponent<tk2dSpriteAnimator>().Play();
						StartCoroutine(postHummerAnimation(1));
					}
				}
			}
		}
		
		// This block repeats the test for the second crack with its own corners and tag. The first
		// block turns hummerRect's tag to "2" on a hit, so both blocks can't fire on the same
		// frame.
		if(hummerRect.transform.position.x > GameObject.Find("crack2point1").transform.position.x)
		{
			if(hummerRect.transform.position.y > GameObject.Find("crack2point1").transform.position.y)
			{
				if(hummerRect.transform.position.x < GameObject.Find("crack2point2").transform.position.x)
				{
					if(hummerRect.transform.position.y < GameObject.Find("crack2point2").transform.position.y && int.Parse(hummerRect.tag) == 1 && int.Parse(GameObject.Find("crack" + 2).tag) == 1)
				   {
						GameObject.Find("crack" + 2).tag = "2";
						GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
						GameObject.Find("room_hammer").GetComponent<AudioSource>().Play();
						hummerRect.tag = "2";
						Destroy(GameObject.Find("dummyhummer").GetComponent<Drag>());	
						Destroy(GameObject.Find("dummyhummer").GetComponent<BoxCollider>());
						GameObject.Find("dummyhummer").transform.position = GameObject.Find("crack2Pos").transform.position;
						GameObject.Find("dummyhummer").GetComponent<tk2dSpriteAnimator>().Play();
						StartCoroutine(postHummerAnimation(2));
					}
				}
			}
		}
		
//		for patches
		
		if(patchObj.transform.position.x > -0.4212555)
		{
			// The three patch boxes are fixed world-space rectangles rather than marker objects.
			// Moving the snowman in the scene therefore means updating these numbers.
			if(patchObj.transform.position.y > -0.1730072)
			{
				if(patchObj.transform.position.x < 0.1727872)
				{
					if(patchObj.transform.position.y < 0.287679)
					{
						// A drop is accepted while at least one of the three patch flags on
						// GameManager is still false.
						if(!GameManager.Instance.isPatch1 || !GameManager.Instance.isPatch2 || !GameManager.Instance.isPatch3)
						{
							// Tag "2" blocks further patch drops until DialogBoxAppear sets it
							// back to "1".
							if(int.Parse(patchObj.tag) == 1)
							{
								GameManager.Instance.b_IsDialogClicked = true;
								patchObj.tag = "2";
								GameObject.Find("patch1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
								GameObject.Find("stars").transform.position = GameObject.Find("patch1").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
								GameManager.Instance.isPatch1 = true;
								isPatch1 = true;
								GameManager.Instance.b_IsDialogClicked = true;
								GameManager.Instance.s_DialogObjectName = "patches";
								DressupDialogScene.itemPosition(patch1);
								
								StartCoroutine(DialogBoxAppear());
								
							}
						}
					}
				}
			}
		}
		
		// Second box, for patch2. It shows the patch and sets the dialog flag and name the same
		// way the first box does.
		if(patchObj.transform.position.x > 0.5001168)
		{
			if(patchObj.transform.position.y > -0.2093771)
			{
				if(patchObj.transform.position.x < 0.9486797)
				{
					if(patchObj.transform.position.y < 0.3725423)
					{
						if(!GameManager.Instance.isPatch1 || !GameManager.Instance.isPatch2 || !GameManager.Instance.isPatch3)
						{
							if(int.Parse(patchObj.tag) == 1)
							{
								patchObj.tag = "2";
								GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
								GameManager.Instance.b_IsDialogClicked = true;
								GameObject.Find("patch2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
								GameObject.Find("stars").transform.position = GameObject.Find("patch2").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								GameManager.Instance.isPatch2 = true;
								isPatch2 = true;
								GameManager.Instance.s_DialogObjectName = "patches";
								DressupDialogScene.itemPosition(patch2);
								
								StartCoroutine(DialogBoxAppear());
							}
						}
					}
				}
			}
		}
		
		// Third box, higher up the figure, for patch3.
		if(patchObj.transform.position.x > -0.4697489)
		{
			if(patchObj.transform.position.y > 1.269668)
			{
				if(patchObj.transform.position.x < -0.04543263)
				{
					if(patchObj.transform.position.y < 1.730354)
					{
						if(!GameManager.Instance.isPatch1 || !GameManager.Instance.isPatch2 || !GameManager.Instance.isPatch3)
						{
							if(int.Parse(patchObj.tag) == 1)
							{
								patchObj.tag = "2";
								GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
								GameManager.Instance.b_IsDialogClicked = true;
								GameObject.Find("patch3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
								GameObject.Find("stars").transform.position = GameObject.Find("patch3").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								GameManager.Instance.isPatch3 = true;
								isPatch3 = true;
								GameManager.Instance.s_DialogObjectName = "patches";
								DressupDialogScene.itemPosition(patch3);
								
								StartCoroutine(DialogBoxAppear());
							}
						}
					}
				}
			}
		}
		
		
		if(isPatch1 && isPatch2 && isPatch3 && isNoseDone)
		{
			// Clearing isPatch3 makes this condition true on a single frame only. The panel slide,
			// the sound and the ad call therefore happen once rather than every frame.
			isPatch3 = false;
			iTween.MoveTo(GameObject.Find("FinalSceneObject"), iTween.Hash("x", -0.95, "easeType", iTween.EaseType.easeInOutElastic, "time", 0.5));
			GameObject.Find("level_complete").GetComponent<AudioSource>().Play();
			if(PlayerPrefsX.GetBool("removeads", true))
			{
				AdsHandler.Instance.ShowChartboost();
			}
		}
	}
	
	
	
	/// <summary>
	/// The hand-off to the patch dialog: after half a second the tool comes back, with patchObj
	/// armed (tag "1") for the next spot.
	/// </summary>
	IEnumerator DialogBoxAppear()
	{
		yield return new WaitForSeconds(0.5f);
		patchObj.tag = "1";
	}
	
	IEnumerator postObject(GameObject obj, int i)										//used for throwing objects to basket on gameloop and after converting it to transparansy
	{
		// The object travels two 0.5-second legs, through postmovePoint and then postendPoint.
		// Each leg has a matching wait so the next one starts where the last ended, and the spin
		// runs alongside.
		iTween.MoveTo(obj, iTween.Hash("position", GameObject.Find("postmovePoint").transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(obj, iTween.Hash("z", 900, "speed", 130f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(obj, iTween.Hash("position", GameObject.Find("postendPoint").transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		obj.SetActive(false);
		// The tag flip in Update lets each object reach this point once, so the count lands on
		// exactly 18 after the last pickup.
		pickObjDone++;
		if(pickObjDone == 18)
		{
			yield return new WaitForSeconds(0.5f);
			// Clears GameManager.touchDown, as the sponge and hammer hand-offs also do. It then
			// slides the sponge button in and the basket out.
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find("spounge"),iTween.Hash("x", -3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("SpoungeBtn"),iTween.Hash("x", -3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("dummyBasket"), iTween.Hash("x", 5.14f,"time", 0.5));
		}
	}
	
	void onSpounge()																	//on spounge button click
	{
		// Shows six dust markers, one for each of the six spots postSpounge counts.
		GameObject.Find("dustInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("dustInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("dustInd3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("dustInd4").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("dustInd5").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("dustInd6").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		// Removing the button component makes this click work only once.
		Destroy(GameObject.Find("spounge").GetComponent<tk2dButton>());
		// GameObject.Find is case-sensitive, so "spounge" and "Spounge" are different objects. The
		// lower-case one, the button, leaves, while the capitalised one, the tool, slides in.
		iTween.MoveTo(GameObject.Find("spounge"),iTween.Hash("x", -4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("SpoungeBtn"),iTween.Hash("x", -4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("Spounge"), iTween.Hash("x", 3.41f, "time", 0.5f));
	}
	
	void postSpounge(tk2dSprite spr)													// after spounges the dust
	{
		// Fades the given sprite's first child to zero alpha, then plays the sparkle at the
		// sprite's position.
		spr.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		spoungeCounter++;
		// On the sixth call the towel button comes in. The sponge also loses its drag component
		// before sliding away, so it can't be used again.
		if(spoungeCounter == 6)
		{
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x", -3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("towelBtn"),iTween.Hash("x", -3.22f,"time",0.5f));
			Destroy(GameObject.Find("Spounge").GetComponent<DragAlphaDECMultiHalf>());
			iTween.MoveTo(GameObject.Find("Spounge"), iTween.Hash("x", 5.14f, "time", 0.5)); 
		}
	}
	
	void initialize()																		// initiations of all objecs to its arrays
	{
		// GameObject.Find returns null for a missing name, so if any of iceSpace1 to 4 or pickObj1
		// to 18 is absent, Update fails on its first frame.
		iceCut = new ArrayList();
		for(int i = 0; i < 4; i++)
		{
			GameObject iceSpaceObj = GameObject.Find("iceSpace"+ (i + 1));
			iceCut.Add(iceSpaceObj);
		}
		
		pickObjects = new ArrayList();
		for(int i = 0; i < 18; i++)
		{
			GameObject pickObj_ = GameObject.Find("pickObj" + (i + 1));
			pickObjects.Add(pickObj_);
		}
	}
	
	void onIce()																			// an ice button when passes to 2nd phase after 4 ice is applied to foam
	{
		// Shows all four ice markers once. Later pieces come back through onIceAgain, which skips
		// this step.
		GameObject.Find("iceInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("iceInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("iceInd3").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("iceInd4").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		onIceAgain();
	}
	
	void onIceAgain()																		// a preparation for next scaling small rectangle to large of ice
	{
		iTween.MoveTo(GameObject.Find("ice"),iTween.Hash("x", -5.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("iceBtn"),iTween.Hash("x", -5.22f,"time",0.5f));
		isApply.AddComponent<Drag>();													// withinitialize drag script and below
		GameManager.Instance.isIceToApply = true;
		// The preview starts at a tenth of its size and grows to full size over one second while
		// spinning.
		GameObject.Find("iceShow").transform.localScale = new Vector2(0.1f, 0.1f);
		GameObject.Find("iceShow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		iTween.ScaleTo(GameObject.Find("iceShow"),iTween.Hash("x", 1f,"y", 1f, "time", 1f));
		iTween.RotateTo(GameObject.Find("iceShow"),iTween.Hash("z",900f, "speed", 250, "time", 1f));
	}
	
	IEnumerator onIceFix(GameObject obj)											// when ice is applied it will inceases the size with transparency with rotation
	{
		obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		// The fixed piece shrinks to a tenth over one second, the reverse of the preview. The
		// one-second wait lets it finish before it is hidden.
		iTween.ScaleTo(obj,iTween.Hash("x", 0.1f,"y", 0.1f, "time", 1f));
		iTween.RotateTo(obj,iTween.Hash("z",900f, "speed", 250, "time", 1f));
		yield return new WaitForSeconds(1);
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		obj.SetActive(false);
		isApply.SetActive(true);
		iceApplyCounter++;
		// After the third fix the counter is 3 and onIceAgain arms the next piece. After the
		// fourth it is 4, and the basket button slides in instead.
		if(iceApplyCounter == 4)
		{
			iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x", -3.22f,"time",0.5f));
			iTween.MoveTo(GameObject.Find("basketBtn"),iTween.Hash("x", -3.22f,"time",0.5f));
		}
		else
		{
			onIceAgain();
		}
	}
	
	void onBasket()																			// when step towards basket initialization of pickup objs will make it active for touch	
	{
		for(int i = 0; i < 18; i++)
		{
			GameObject obj_ = (GameObject)pickObjects[i];
			// Shows each pickup's child-0 marker, the same sprite Update hides again on pickup.
			obj_.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
		
		Destroy(GameObject.Find("basket").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("basket"),iTween.Hash("x", -4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("basketBtn"),iTween.Hash("x", -4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("dummyBasket"), iTween.Hash("x", -3.4f, "time", 0.5f));
		
	}
	
	void onHummer()																			// when ready for hummer all objs into position for hummer animation play
	{
		// Shows both crack markers. Update hides each one when its crack is struck.
		GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		Destroy(GameObject.Find("towel").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x", -4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("towelBtn"),iTween.Hash("x", -4.9f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("dummyhummer"),iTween.Hash("x", -3.4f,"time", 0.5f));
	}
	
	IEnumerator postHummerAnimation(int i)													// once collided to target await for 3 seconds
	{
		// The hammer animation gets three seconds, after which the crack sprite appears. Two
		// further one-second waits follow before the count.
		yield return new WaitForSeconds(3);
		GameObject.Find("room_hammer").GetComponent<AudioSource>().Stop();
		GameObject.Find("dummyhummer").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find("crack" + i).GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("stars").transform.position = GameObject.Find("crack" + i).transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1);
		
		yield return new WaitForSeconds(1);
		hummerCOUNT++;
		// The first finished crack makes the count 1, which re-arms the hammer with a new Drag and
		// tag "1". The second makes it 2, so the hammer leaves and the needle button comes in.
		if(hummerCOUNT < 2)																	// change position of hummer and target for 2nd time	
		{															
			GameManager.Instance.touchDown = false;
			GameObject.Find("dummyhummer").AddComponent<Drag>();
			hummerRect.tag = "1";
			
		}
		else
		{
			iTween.MoveTo(GameObject.Find("dummyhummer"),iTween.Hash("x", -5.14f ,"time", 0.5));
			iTween.MoveTo(GameObject.Find("needle"),iTween.Hash("x", -3.22f ,"time", 0.5f));
			iTween.MoveTo(GameObject.Find("needleBtn"),iTween.Hash("x", -3.22f ,"time", 0.5f));
		}
	}
	
	void onPatch()																			// on stepping toward patch
	{
		iTween.MoveTo(GameObject.Find("needle"),iTween.Hash("x", -5.22f,"time",0.5f));
		iTween.MoveTo(GameObject.Find("needleBtn"),iTween.Hash("x", -5.22f,"time",0.5f));
		// Mirrors onIceAgain: a new Drag, then a scale from 0.1 to full size over one second with
		// a spin.
		patchObj.AddComponent<Drag>();														// same procedure as ice
		GameManager.Instance.isIceToApply = true;
		patchObj.transform.localScale = new Vector2(0.1f, 0.1f);
		patchObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		iTween.ScaleTo(patchObj,iTween.Hash("x", 1f,"y", 1f, "time", 1f));
		iTween.RotateTo(patchObj,iTween.Hash("z",900f, "speed", 250, "time", 1f));
	}
	
	void onNose()																			//on stepping towards nose
	{
		// Removing the button lets this run once. The flag feeds the completion check in Update.
		isNoseDone = true;
		Destroy(GameObject.Find("nose").GetComponent<tk2dButton>());
		GameObject.Find("nose").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("stars").transform.position = GameObject.Find("nose").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
	}
	
	void onEventHandler(int i)																// used by final scene when skip and hide are clicked
	{
		// For example, a button that raises 1 loads scene 1 and also destroys bgSound. The code
		// after LoadLevel still runs within this call.
		Application.LoadLevel(i);
		if(i == 1)
		{
			Destroy(GameObject.Find("bgSound"));
		}
	}
}
