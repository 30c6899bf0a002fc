/*
 * Runs a scene as a chain of drag tasks, most of them gated by the one before: eight objects into
 * the basket, a hammer on two cracks, a shovel on both crack areas with each scoop emptied in a
 * drop zone, then glove, brush and three plants. Each frame, Update checks whether a dragged
 * object lies inside a rectangle spanned by two marker objects and, on entry, plays effects and
 * starts a coroutine. Numeric tags act as latches, "1" for ready and "2" for used, and coroutines
 * or drop zones set them back. Counters shared by Update, the coroutines and the tool handlers
 * gate each next tool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CottageScene : MonoBehaviour {

	/// <summary>
	/// Holds pickObj1 to pickObj8 in order. Update and onBasket index 0 to 7 without checks, so all
	/// eight must be found when initialize runs, and GameObject.Find skips inactive objects.
	/// </summary>
	private ArrayList pickObjects;
	/// <summary>
	/// Counts objects that finished their basket animation; reaching 8 ends the pick stage and is
	/// what onHammer checks.
	/// </summary>
	private int	pickObjDone;

	public	GameObject hummerRect;
	/// <summary>
	/// Number of cracks whose hammer animation has finished; postHummerAnimation raises it and
	/// onShowel needs it at 2.
	/// </summary>
	private int hummerCOUNT;

	public GameObject	showelRect;

	/// <summary>
	/// Scoops taken at the first crack, capped at 4; snow2 is the second crack's, capped at 5, so
	/// both full gives snow1 + snow2 == 9, the value that ends the shovel stage.
	/// </summary>
	private int snow1;
	private int snow2;

	public	GameObject	plant2, plant3;
	/// <summary>
	/// Plants placed: one from onplant1 and one each from dropping plant2 and plant3 on their
	/// spots; the final panel waits for 3.
	/// </summary>
	private int		plantCounter;

	private bool	gloveDone;
	/// <summary>
	/// Set by postBrushDone and cleared as soon as the final panel is shown, so the completion step
	/// runs once.
	/// </summary>
	private bool	sceneComplete;

	void Start () {
		initialize();
		// The final panel's buttons raise the scene to load.
		foreach(Dialogbtn btn in GameObject.Find("FinalSceneObject").GetComponentsInChildren<Dialogbtn>())
			btn.TouchDown_Click_Event_with_int_params += onEventHandler;
		// Puts both particle renderers on sorting order 20 so they draw over any renderer with a
		// lower order.
		GameObject.Find("hummerParticle").particleSystem.renderer.sortingOrder = 20;
		GameObject.Find("stars").particleSystem.renderer.sortingOrder = 20;

		// The ad call runs while the "removeads" preference is true, and true is also the fallback
		// when it has never been saved.
		if(PlayerPrefsX.GetBool("removeads", true))
		{
			AdsHandler.Instance.ShowLeadboltAlert();
		}
	}


	void Update () {


		if(Application.platform == RuntimePlatform.Android)
		{
			// Android's back button arrives as Escape; it leaves straight to scene 2.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel(2);
			}
		}

		// An object counts only when it lies strictly inside the box from basketPoint1 (lower
		// left) to basketPoint2 (upper right); with corners (0,0) and (2,1), (1,0.5) counts while
		// (1,1) on the edge does not.
		for(int i = 0; i < 8; i ++){
			GameObject obj = (GameObject)pickObjects[i];

			if(obj.transform.position.x > GameObject.Find("basketPoint1").transform.position.x){
				if(obj.transform.position.y > GameObject.Find("basketPoint1").transform.position.y){
					if(obj.transform.position.x < GameObject.Find("basketPoint2").transform.position.x){
						if(obj.transform.position.y < GameObject.Find("basketPoint2").transform.position.y){
							// Tag "1" means not yet dropped; switching to "2" at once keeps later
							// frames from starting a second postObject while the object is still
							// moving inside the area.
							if(int.Parse(obj.tag) == 1){
								// Hides the first child, the sprite that onBasket made fully
								// opaque.
								obj.transform.GetChild(0).transform.gameObject.SetActive(false);
								obj.tag = "2";
								GameObject.Find("item_trash").GetComponent<AudioSource>().Play(); 
								StartCoroutine(postObject(obj, i));
							}
						}
					}
				}
			}
		}

		// The hammer hits crack 1 when it is ready (tag "1") and the crack is still tagged "1";
		// both tags become "2", so each crack is hammered once and the hammer stays locked until
		// postHummerAnimation hands it back.
		if(hummerRect.transform.position.x > GameObject.Find("crack1point1").transform.position.x){
			if(hummerRect.transform.position.y > GameObject.Find("crack1point1").transform.position.y){
				if(hummerRect.transform.position.x < GameObject.Find("crack1point2").transform.position.x){
					if(hummerRect.transform.position.y < GameObject.Find("crack1point2").transform.position.y){
						if(int.Parse(hummerRect.tag) == 1 && int.Parse(GameObject.Find("crack" + 1).tag) == 1){
							GameObject.Find("room_hammer").GetComponent<AudioSource>().Play();

							GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
							hummerRect.tag = "2";
							// Removing Drag and the collider pins the visible hammer at crack1Pos
							// while its animation plays; postHummerAnimation later adds Drag back,
							// not the collider.
							Destroy(GameObject.Find("dummyhummer").GetComponent<Drag>());
							Destroy(GameObject.Find("dummyhummer").GetComponent<BoxCollider>());
							GameObject.Find("dummyhummer").transform.position = GameObject.Find("crack1Pos").transform.position;
							GameObject.Find("hummerParticle").transform.position = GameObject.Find("crack1").transform.position;
							GameObject.Find("hummerParticle").particleSystem.Play();
							GameObject.Find("dummyhummer").GetComponent<tk2dSprite>().FlipX = false;
							GameObject.Find("dummyhummer").GetComponent<tk2dSpriteAnimator>().Play();
							GameObject.Find("crack" + 1).tag = "2";
							StartCoroutine(postHummerAnimation(1));
						}
					}
				}
			}
		}


		// Same sequence for crack 2, with its own markers and the sprite mirrored the other way.
		if(hummerRect.transform.position.x > GameObject.Find("crack2point1").transform.position.x){
			if(hummerRect.transform.position.y > GameObject.Find("crack2point1").transform.position.y){
				if(hummerRect.transform.position.x < GameObject.Find("crack2point2").transform.position.x){
					if(hummerRect.transform.position.y < GameObject.Find("crack2point2").transform.position.y){
						if(int.Parse(hummerRect.tag) == 1 && int.Parse(GameObject.Find("crack" + 2).tag) == 1){
							GameObject.Find("room_hammer").GetComponent<AudioSource>().Play();

							GameObject.Find("crack" + 2).tag = "2";
							GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
							hummerRect.tag = "2";
							Destroy(GameObject.Find("dummyhummer").GetComponent<Drag>());
							Destroy(GameObject.Find("dummyhummer").GetComponent<BoxCollider>());
							GameObject.Find("dummyhummer").transform.position = GameObject.Find("crack2Pos").transform.position;
							GameObject.Find("hummerParticle").transform.position = GameObject.Find("crack2").transform.position;
							GameObject.Find("hummerParticle").particleSystem.Play();
							GameObject.Find("dummyhummer").GetComponent<tk2dSprite>().FlipX = true;
							GameObject.Find("dummyhummer").GetComponent<tk2dSpriteAnimator>().Play();
							StartCoroutine(postHummerAnimation(2));
						}
					}
				}
			}
		}


		// A scoop at crack 1 needs an empty shovel (tag "1"), fewer than 4 scoops there and
		// GameManager's touchDown set; the tag then becomes "2", so nothing more is scooped until
		// the shovel is emptied inside sp1 to sp2.
		if(showelRect.transform.position.x > GameObject.Find("crack1point1").transform.position.x){
			if(showelRect.transform.position.y > GameObject.Find("crack1point1").transform.position.y){
				if(showelRect.transform.position.x < GameObject.Find("crack1point2").transform.position.x){
					if(showelRect.transform.position.y < GameObject.Find("crack1point2").transform.position.y){
						if(int.Parse(showelRect.tag) == 1 && snow1 < 4 && GameManager.Instance.touchDown){
							GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
							snow1++;
							// The crack sprite is hidden from the second scoop on; later scoops
							// only change the snow sprite.
							if(snow1 == 2){
								GameObject.Find("crack1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
							}
							showelRect.tag = "2";
							GameObject.Find("stars").transform.position = showelRect.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().FlipX = true;
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel2")); 
							iTween.MoveTo(GameObject.Find("showelBasket"), iTween.Hash("y", -2.32f, "time", 0.5f));
							// The sprite name repeats the count, so the third scoop selects
							// "frontSnow3_3".
							GameObject.Find("snow3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("snow3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("frontSnow" + snow1 + "_" + snow1));
						}
					}
				}
			}
		}

		// Dropping a loaded shovel (tag "2") inside sp1 to sp2 empties it: the tag goes back to
		// "1", the empty sprite returns and the basket lowers to y -5.32.
		if(showelRect.transform.position.x > GameObject.Find("sp1").transform.position.x){
			if(showelRect.transform.position.y > GameObject.Find("sp1").transform.position.y){
				if(showelRect.transform.position.x < GameObject.Find("sp2").transform.position.x){
					if(showelRect.transform.position.y < GameObject.Find("sp2").transform.position.y){
						if(int.Parse(showelRect.tag) == 2){
							showelRect.tag = "1";
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel3")); 
							iTween.MoveTo(GameObject.Find("showelBasket"), iTween.Hash("y", -5.32f, "time", 0.5f));
							GameObject.Find("stars").transform.position = GameObject.Find("showelBasket").transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							// Because each counter is capped, the sum reaches 9 only when both
							// cracks are cleared, 4 + 5. The check runs on every drop, so the last
							// scoop from either crack can end the stage.
							if(snow1+snow2 == 9){	
								GameObject.Find("green1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
								GameObject.Find("snow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
								StartCoroutine(changeTools());
							}
						}
					}
				}
			}
		}

		// The second crack follows the same scoop rules with its own cap of 5 and the sprite
		// mirrored the other way.
		if(showelRect.transform.position.x > GameObject.Find("crack2point1").transform.position.x){
			if(showelRect.transform.position.y > GameObject.Find("crack2point1").transform.position.y){
				if(showelRect.transform.position.x < GameObject.Find("crack2point2").transform.position.x){
					if(showelRect.transform.position.y < GameObject.Find("crack2point2").transform.position.y){
						if(int.Parse(showelRect.tag) == 1 && snow2 < 5 && GameManager.Instance.touchDown){
							GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
							snow2++;
							showelRect.tag = "2";
							GameObject.Find("stars").transform.position = showelRect.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							if(snow2 == 2){
								GameObject.Find("crack2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
							}
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().FlipX = false;
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel2")); 
							iTween.MoveTo(GameObject.Find("showelBasket"), iTween.Hash("y", -2.32f, "time", 0.5f));
							// Unlike crack 1, the name has no suffix, so the second scoop here
							// selects "frontSnow2".
							GameObject.Find("snow2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("snow2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("frontSnow" + snow2));
						}
					}
				}
			}
		}

		if(showelRect.transform.position.x > GameObject.Find("sp1").transform.position.x){
			if(showelRect.transform.position.y > GameObject.Find("sp1").transform.position.y){
				if(showelRect.transform.position.x < GameObject.Find("sp2").transform.position.x){
					if(showelRect.transform.position.y < GameObject.Find("sp2").transform.position.y){
						if(int.Parse(showelRect.tag) == 2){
							showelRect.tag = "1";
							GameObject.Find("stars").transform.position = GameObject.Find("showelBasket").transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("dummyShowel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shovel3")); 
							iTween.MoveTo(GameObject.Find("showelBasket"), iTween.Hash("y", -5.32f, "time", 0.5f));
							if(snow1+snow2 == 9){	
								GameObject.Find("green1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
								GameObject.Find("snow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
								StartCoroutine(changeTools());
							}
						}
					}
				}
			}
		}

		// plant2 is placed once it lies strictly inside p2 to p22. Its tag becomes "2", so
		// plantCounter rises once, and the opaque plant22 sprite takes the place of the hidden
		// drag copy.
		if(plant2.transform.position.x > GameObject.Find("p2").transform.position.x){
			if(plant2.transform.position.y > GameObject.Find("p2").transform.position.y){
				if(plant2.transform.position.x < GameObject.Find("p22").transform.position.x){
					if(plant2.transform.position.y < GameObject.Find("p22").transform.position.y){
						if(int.Parse(plant2.tag) == 1){
							plantCounter++;
							Destroy(plant2.GetComponent<Drag>());
							GameObject.Find("stars").transform.position = plant2.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							plant2.tag = "2";
							plant2.SetActive(false);
							GameObject.Find("plant22").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
						}
					}
				}
			}
		}

		// Same placement for plant3, checked against p3 to p33, revealing plant33.
		if(plant3.transform.position.x > GameObject.Find("p3").transform.position.x){
			if(plant3.transform.position.y > GameObject.Find("p3").transform.position.y){
				if(plant3.transform.position.x < GameObject.Find("p33").transform.position.x){
					if(plant3.transform.position.y < GameObject.Find("p33").transform.position.y){
						if(int.Parse(plant3.tag) == 1){
							plantCounter++;
							Destroy(plant3.GetComponent<Drag>());
							GameObject.Find("stars").transform.position = plant3.transform.position;
							GameObject.Find("stars").particleSystem.Play();
							GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
							plant3.tag = "2";
							plant3.SetActive(false);
							GameObject.Find("plant33").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
						}
					}
				}
			}
		}


		// Needs both the brush step (sceneComplete) and all three plants; clearing the flag first
		// keeps the slide and sound from repeating on the next frame.
		if(sceneComplete && plantCounter == 3){
			sceneComplete = false;
			// Slides in the panel whose buttons Start wired to onEventHandler, easing elastically
			// to x -0.95.
			iTween.MoveTo(GameObject.Find("FinalSceneObject"), iTween.Hash("x", -0.95, "easeType", iTween.EaseType.easeOutElastic, "time", 0.5));
			GameObject.Find("level_complete").GetComponent<AudioSource>().Play();

			if(PlayerPrefsX.GetBool("removeads", true))
			{
					AdsHandler.Instance.ShowChartboost();
			}
		}
	}


	/// <summary>
	/// After 0.1 s the shovel loses Drag and slides to x -5.66 while tools2 slides in to x 0.
	/// </summary>
	IEnumerator changeTools(){
		yield return new WaitForSeconds(0.1f);
		Destroy(GameObject.Find("dummyShowel").GetComponent<Drag>());
		iTween.MoveTo(GameObject.Find("tools2"), iTween.Hash("x", 0f, "time", 0.5));
		GameObject.Find("Click_Sound_f").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("dummyShowel"), iTween.Hash("x", -5.66f, "time", 0.5));
	}

	/// <summary>
	/// Stops the basket's tween, makes each pick object's first child fully opaque, removes the
	/// basket button so it fires once, and swaps the tools bar for dummyBasket.
	/// </summary>
	void onBasket(){
		iTween.Stop (GameObject.Find ("basket"));
		for(int i = 0; i < 8; i ++){
			GameObject obj = (GameObject)pickObjects[i];
			obj.transform.GetChild(0).transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		Destroy(GameObject.Find("basket").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("tools"), iTween.Hash("x", -1.66f, "time", 0.5));
		iTween.MoveTo(GameObject.Find("dummyBasket"), iTween.Hash("x", -3.66f, "time", 0.5));
	}

	/// <summary>
	/// Must fill the list before the first Update reads it, which calling it from Start ensures.
	/// </summary>
	void initialize(){

		pickObjects = new ArrayList();
		
		for(int i = 0; i < 8; i ++){
			GameObject obj = GameObject.Find( "pickObj" + (i+1));
			pickObjects.Add(obj);
		}

	}

	/// <summary>
	/// Two 0.5 s legs: to postmovePoint while spinning toward z 900 at speed 130, then to
	/// postendPoint. Each yield matches its leg's length, so the second move starts as the first
	/// ends.
	/// </summary>
	IEnumerator postObject(GameObject obj, int i){
		iTween.MoveTo(obj, iTween.Hash("position"
		                               , GameObject.Find("postmovePoint").transform.position
		                               , "time", 0.5f
		                               , "easeType"
		                               , iTween.EaseType.easeOutCirc
		                               ));
		iTween.RotateTo(obj, iTween.Hash("z"      , 900
		                                 ,"speed"    , 130.0f
		                                 
		                                 ));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(obj, iTween.Hash("position"
		                               , GameObject.Find("postendPoint").transform.position
		                               , "time", 0.5f
		                               , "easeType"
		                               , iTween.EaseType.easeOutCirc
		                               ));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("stars").transform.position = obj.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		// The object stays in pickObjects, so Update still reads its position, but its tag "2"
		// blocks any repeat.
		obj.SetActive(false);
		pickObjDone++;
		// Only the coroutine that finishes the eighth object gets here; it clears touchDown,
		// brings the tools bar back, stops basketBtn's tween and adds punchScaleEffect to hummer.
		if(pickObjDone == 8){
			yield return new WaitForSeconds(0.5f);
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find("tools"), iTween.Hash("x", 0.03f, "time", 0.5));
			iTween.MoveTo(GameObject.Find("dummyBasket"), iTween.Hash("x", -5.14f, "time", 0.5));
			iTween.Stop(GameObject.Find("basketBtn"));
			GameObject.Find("hummer").AddComponent<punchScaleEffect>();
		}
	}

	void onHammer(){
		// Ignored until all eight objects are in; shows both crack markers and removes the hammer
		// button so this runs once.
		if(pickObjDone == 8){
			GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			Destroy(GameObject.Find("hummer").GetComponent<tk2dButton>());
			iTween.MoveTo(GameObject.Find("tools"), iTween.Hash("x", -1.66f, "time", 0.5));
			iTween.MoveTo(GameObject.Find("dummyhummer"), iTween.Hash("x", 0f, "time", 0.5));
		}
	}

	/// <summary>
	/// Runs after each crack is hit. 5 s later it shows the repaired crack, and 2 s after that it
	/// either gives the hammer back for the remaining crack or, after the second crack, puts the
	/// tools away and highlights the shovel.
	/// </summary>
	IEnumerator postHummerAnimation(int i){
		yield return new WaitForSeconds(5f);
		GameObject.Find("room_hammer").GetComponent<AudioSource>().Stop();
		GameObject.Find("dummyhummer").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find("crack" + i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		GameObject.Find("stars").transform.position = GameObject.Find("crack" + i).transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("dummyhummer").transform.position = GameObject.Find("crack" + i).transform.position;
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1);
		yield return new WaitForSeconds(1);
		// The first finished crack gives 1, and the hammer becomes draggable again with tag "1";
		// the second gives 2 and ends the hammer stage. The crack tags stay "2", so the same crack
		// can't be hit twice.
		hummerCOUNT++;
		if(hummerCOUNT < 2){
			GameManager.Instance.touchDown = false;
			GameObject.Find("dummyhummer").AddComponent<Drag>();
			hummerRect.tag = "1";
		}else{
			iTween.MoveTo(GameObject.Find("tools"), iTween.Hash("x", 0.03f, "time", 0.5));
			iTween.MoveTo(GameObject.Find("dummyhummer"), iTween.Hash("x", -5.14f, "time", 0.5));
			iTween.Stop(GameObject.Find("hummerBtn"));
			iTween.Stop(GameObject.Find("hummer"));
			GameObject.Find("showel").AddComponent<punchScaleEffect>();
		}
	}

	void onShowel(){
		// Opens the shovel stage only after both hammer animations have finished; touchDown is
		// cleared, so a scoop needs it set again after this.
		if(hummerCOUNT == 2){

			GameObject.Find("crackInd1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find("crackInd2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			GameManager.Instance.touchDown = false;
			iTween.MoveTo(GameObject.Find("tools"), iTween.Hash("x", -1.66f, "time", 0.5));
			iTween.MoveTo(GameObject.Find("dummyShowel"), iTween.Hash("x", -1.66f, "time", 0.5));
		}
	}

	/// <summary>
	/// The glove has no gate here; it shows hutInd, removes the hand button so it fires once and
	/// slides the glove in.
	/// </summary>
	void onGlove(){
		GameObject.Find("hutInd").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		Destroy(GameObject.Find("hand").GetComponent<tk2dButton>());
		iTween.MoveTo(GameObject.Find("tools2"), iTween.Hash("x", -1.66f, "time", 0.5));
		iTween.MoveTo(GameObject.Find("dummyHand"), iTween.Hash("x", -1.66f, "time", 0.5));
	}

	/// <summary>
	/// The sprite is used only to place the stars; setting gloveDone is what lets onBrush proceed.
	/// </summary>
	void postHandDone(tk2dSprite spr){
		GameObject.Find("hutInd").SetActive(false);
		gloveDone = true;
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		Destroy(GameObject.Find("dummyHand").GetComponent<DragAlphaDECMultiHalf>());
		iTween.MoveTo(GameObject.Find("tools2"), iTween.Hash("x", 0f, "time", 0.5));
		iTween.MoveTo(GameObject.Find("dummyHand"), iTween.Hash("x", -5.66f, "time", 0.5));
	}

	void onBrush(){
		// The brush stays unavailable until the glove step has finished.
		if(gloveDone){
			GameObject.Find("handInd").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			Destroy(GameObject.Find("brush").GetComponent<tk2dButton>());
			iTween.MoveTo(GameObject.Find("tools2"), iTween.Hash("x", -1.66f, "time", 0.5));
			iTween.MoveTo(GameObject.Find("dummyBrush"), iTween.Hash("x", -1.66f, "time", 0.5));
		}
	}

	/// <summary>
	/// Setting sceneComplete ends the brush step, but Update still waits for plantCounter to reach
	/// 3 before the final panel appears.
	/// </summary>
	void postBrushDone(tk2dSprite spr){
		GameObject.Find("handInd").SetActive(false);
		GameObject.Find("stars").transform.position = spr.transform.position;
		GameObject.Find("stars").particleSystem.Play();
		sceneComplete = true;
		Destroy(GameObject.Find("dummyBrush").GetComponent<DragAlphaDECMultiHalf>());
		iTween.MoveTo(GameObject.Find("dummyBrush"), iTween.Hash("x", -5.66f, "time", 0.5));
	}


	/// <summary>
	/// Plays plant1's animation, counts it and removes its button so the count rises only once.
	/// </summary>
	void onplant1(){
		GameObject.Find("plant1").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("stars").transform.position = GameObject.Find("plant1").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		plantCounter++;
		Destroy(GameObject.Find("plant1").GetComponent<tk2dButton>());
	}

	/// <summary>
	/// LoadLevel does not end this method, so bgSound is still destroyed when the chosen scene is
	/// 1.
	/// </summary>
	void onEventHandler(int i){
		Application.LoadLevel (i);
		if (i == 1) {
			Destroy(GameObject.Find("bgSound"));
		}
	}
}
