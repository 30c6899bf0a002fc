/*
 * Plays each level to its end panel. Level lays the objects every level looks up, the offscreen
 * panel with its replay button, then the level itself, and Tool arms the rub tools that report
 * back to it by message. A test sends the step messages, drags each tool into its step's marker
 * box, waits out the step with Host.Run and checks the panel through AssertPanel.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// Each level from its Start to its final panel, on blank objects placed so that its marker boxes
/// work: the basket box, the cracks, the dump spot, the pouring spot, tyres and places.
/// </summary>
public class LevelTests : HostTest
{
	/// <summary>n objects from a format: {0} the number, {1} x and {2} y, nine to a row.</summary>
	static string Row(string format, int n)
	{
		string rows = "";
		// x runs from about -4.4 for the first object to about 4.4 for the ninth and starts over
		// at the tenth, while {2} is 3.2 for the first nine and 2.1 after, so 18 fill two rows;
		// invariant culture keeps the decimal point Lay parses.
		for (int i = 1; i <= n; i++)
			rows += string.Format(CultureInfo.InvariantCulture, format, i, -5.5f + 1.1f * ((i - 1) % 9 + 1), i <= 9 ? 3.2f : 2.1f) + " ";
		return rows;
	}

	static GameObject Level<T>(string spec) where T : MonoBehaviour
	{
		Lay("stars Sparkles item_trash Click_Sound_f level_complete postmovePoint postendPoint bgSound FinalSceneObject 20 5 " + spec);
		// The replay button rides on the panel; the first test expects its tap to load scene 1.
		O("replay", 20f, 5f, F("FinalSceneObject")).AddComponent<Dialogbtn>().nameOfParent = 1;
		GameObject scene = O("Level");
		// The level component goes on last, after every object it looks up by name exists.
		scene.AddComponent<T>();
		return scene;
	}

	static void Tool(GameObject scene, string tool, string spots, string action)
	{
		DragAlphaDECMultiHalf rub = F(tool).AddComponent<DragAlphaDECMultiHalf>();
		// Spot names become their sprites; ToolTests shows such a tool sending action once for
		// each spot it clears.
		rub.spr = System.Array.ConvertAll(spots.Split(' '), s => F(s).GetComponent<tk2dSprite>());
		rub.actionName = action;
		rub.targetObject = scene;
	}

	/// <summary>
	/// 210 held frames outlast the roughly 200 a full fade takes in ToolTests, so one Rub clears a
	/// spot.
	/// </summary>
	static void Rub(string tool, string spot) { Drag(F(tool), F(spot).transform.position.x, F(spot).transform.position.y, 210); }

	static void AssertPanel(bool ads)
	{
		Assert.Equal(-0.95f, F("FinalSceneObject").transform.position.x, 3);
		Assert.True(F("level_complete").audio.isPlaying);
		Assert.Equal(ads ? 1 : 0, Count("AdsHandler.ShowChartboost"));
	}

	/// <summary>
	/// A dust spot at y -6.2 with its indicator as a child; {1} is Row's x.
	/// </summary>
	const string Dust = "dust{0} {1} -6.2 dustInd{0}:dust{0} ";

	static GameObject Cottage()
	{
		// Corner pairs make the marker boxes: the basket (3, -3) to (5, -1), cracks around (-3,
		// -2) and (0, -2), the dump spot around (2, -2) and the plant places; the drags below aim
		// at their centres.
		GameObject scene = Level<CottageScene>(Row("pickObj{0} {1} 3 hint{0}:pickObj{0}", 8) + "basketPoint1 3 -3 basketPoint2 5 -1 "
			+ "crack1point1 -4 -3 crack1point2 -2 -1 crack1Pos -3 -2 crack2point1 -1 -3 crack2point2 1 -1 crack2Pos 0 -2 sp1 1.5 -3 sp2 2.5 -1 "
			+ "p2 -4 0 p22 -3 1 p3 -2 0 p33 -1 1 dummyhummer -5 1.8 dummyShowel -5 -0.5 plant2 3.5 1.5 plant3 4.6 1.5 "
			+ "dummyHand -5 -4.5 dummyBrush -5 -5.7 hut 3 -4.5 wall 3 -5.7 hummerParticle room_hammer crack1 crack2 crackInd1 crackInd2 "
			+ "showelBasket snow1 snow2 snow3 green1 plant22 plant33 plant1 tools tools2 basket dummyBasket basketBtn hummer hummerBtn "
			+ "showel hutInd handInd hand brush");
		Add<Drag>("pickObj1 pickObj2 pickObj3 pickObj4 pickObj5 pickObj6 pickObj7 pickObj8 dummyhummer dummyShowel plant2 plant3");
		CottageScene level = scene.GetComponent<CottageScene>();
		level.hummerRect = F("dummyhummer");
		level.showelRect = F("dummyShowel");
		level.plant2 = F("plant2");
		level.plant3 = F("plant3");
		Tool(scene, "dummyHand", "hut", "postHandDone");
		Tool(scene, "dummyBrush", "wall", "postBrushDone");
		F("bgSound").AddComponent<BgSoundController>();
		// The first tenth of a second gives every script its first frames before the test acts.
		Host.Run(0.1f);
		return scene;
	}

	[Fact]
	public void CottageScenePlaysToItsPanelWhoseButtonLoadsTheMenu()
	{
		GameObject scene = Cottage();
		scene.SendMessage("onBasket");
		for (int i = 1; i <= 8; i++) Drag(F("pickObj" + i), 4f, -2f);
		Host.Run(2f);
		scene.SendMessage("onHammer");
		Host.Run(0.6f);
		Drag(F("dummyhummer"), -3f, -2f);
		Host.Run(7.1f);
		Drag(F("dummyhummer"), 0f, -2f);
		Host.Run(7.1f);
		scene.SendMessage("onShowel");
		Host.Run(0.6f);
		// Nine shovel loads, four from the first crack and five from the second, each carried to
		// the dump spot.
		for (int i = 0; i < 9; i++)
		{
			Drag(F("dummyShowel"), i < 4 ? -3f : 0f, -2f);
			Drag(F("dummyShowel"), 2f, -2f);
		}
		Host.Run(0.2f);
		scene.SendMessage("onGlove");
		Host.Run(0.6f);
		Rub("dummyHand", "hut");
		scene.SendMessage("onBrush");
		Host.Run(0.6f);
		Rub("dummyBrush", "wall");
		scene.SendMessage("onplant1");
		Drag(F("plant2"), -3.5f, 0.5f);
		Drag(F("plant3"), -1.5f, 0.5f);
		Host.Run(0.6f);
		AssertPanel(true);
		// Replay loads scene 1, and the music object does not survive the load.
		Tap(Screen(F("replay")));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(F("bgSound"));
	}

	[Fact]
	public void CottageCountsEachObjectOnceInsideTheBasketAndKeepsTheStepsInOrder()
	{
		GameObject scene = Cottage();
		scene.SendMessage("onBasket");
		// (5.5, -2) lies right of the basket box, so pickObj1 keeps its tag, while pickObj2, held
		// ten frames inside, is removed.
		Drag(F("pickObj1"), 5.5f, -2f);
		Drag(F("pickObj2"), 4f, -2f, 10);
		for (int i = 3; i <= 8; i++) Drag(F("pickObj" + i), 4f, -2f);
		Host.Run(2f);
		Assert.Equal("1", F("pickObj1").tag);
		Assert.Null(F("pickObj2"));
		// With one object left out the basket step is unfinished, so none of these later tools may
		// leave x -5.
		scene.SendMessage("onHammer");
		scene.SendMessage("onShowel");
		scene.SendMessage("onBrush");
		Host.Run(0.6f);
		Assert.Equal(-5f, F("dummyhummer").transform.position.x);
		Assert.Equal(-5f, F("dummyShowel").transform.position.x);
		Assert.Equal(-5f, F("dummyBrush").transform.position.x);
	}

	static GameObject SnowManScene()
	{
		string ice = "";
		for (int i = 1; i <= 4; i++) ice += string.Format("iceSpace{0} a{0}:iceSpace{0} b{0}:iceSpace{0} c{0}:iceSpace{0} d{0}:iceSpace{0} iceInd{0} dummyIce{0} ", i);
		GameObject scene = Level<SnowMan>(ice + Row("pickObj{0} {1} {2} hint{0}:pickObj{0}", 18) + Row(Dust, 6) + "b1 3 -3 b2 5 -1 "
			+ "ice1 -5 -4 ice11 -4 -3 ice2 -3.5 -4 ice22 -2.5 -3 ice3 -2 -4 ice33 -1 -3 ice4 -0.5 -4 ice44 0.5 -3 "
			+ "crack1point1 -5 -1.8 crack1point2 -4 -0.8 crack1Pos -4.5 -1.3 crack2point1 -3.5 -1.8 crack2point2 -2.5 -0.8 crack2Pos -3 -1.3 "
			+ "iceApply 3 0.8 patchObj 1.5 0.8 dummyhummer -5.5 0.8 Spounge 5.5 -5 patch1 patch2 patch3 iceShow ice iceBtn basket basketBtn "
			+ "dummyBasket spounge SpoungeBtn towel towelBtn needle needleBtn nose room_hammer crack1 crack2 crackInd1 crackInd2");
		for (int i = 1; i <= 18; i++) F("pickObj" + i).AddComponent<Drag>();
		F("dummyhummer").AddComponent<Drag>();
		SnowMan level = scene.GetComponent<SnowMan>();
		level.isApply = F("iceApply");
		level.hummerRect = F("dummyhummer");
		level.patchObj = F("patchObj");
		level.patch1 = F("patch1");
		level.patch2 = F("patch2");
		level.patch3 = F("patch3");
		Tool(scene, "Spounge", "dust1 dust2 dust3 dust4 dust5 dust6", "postSpounge");
		Host.Run(0.1f);
		return scene;
	}

	[Fact]
	public void SnowManAsksForNoAdOnceRemoveAdsIsBought()
	{
		// Once remove-ads is recorded the level makes no start ad call; otherwise it makes exactly
		// one, as the next test checks.
		Utils.removeads();
		SnowManScene();
		Assert.Equal(0, Count("AdsHandler.ShowLeadboltAlert"));
	}

	[Fact]
	public void SnowManPlaysToItsPanelWithEachPatchArmedAgain()
	{
		GameObject scene = SnowManScene();
		Assert.Equal(1, Count("AdsHandler.ShowLeadboltAlert"));
		scene.SendMessage("onIce");
		for (int i = 0; i < 4; i++)
		{
			// The ice box centres, x -4.5, -3, -1.5 and 0, at y -3.5.
			Drag(F("iceApply"), -4.5f + 1.5f * i, -3.5f);
			Host.Run(1.1f);
		}
		scene.SendMessage("onBasket");
		for (int i = 1; i <= 18; i++) Drag(F("pickObj" + i), 4f, -2f);
		Host.Run(2f);
		scene.SendMessage("onSpounge");
		Host.Run(0.6f);
		for (int i = 1; i <= 6; i++) Rub("Spounge", "dust" + i);
		Assert.Equal(0f, F("dustInd6").GetComponent<tk2dSprite>().color.a);
		scene.SendMessage("onHummer");
		Host.Run(0.6f);
		Drag(F("dummyhummer"), -4.5f, -1.3f);
		Host.Run(5.1f);
		Drag(F("dummyhummer"), -3f, -1.3f);
		Host.Run(5.1f);
		scene.SendMessage("onPatch");
		Host.Run(1.1f);
		Drag(F("patchObj"), -0.1f, 0.05f);
		Host.Run(0.6f);
		Drag(F("patchObj"), 0.7f, 0.05f);
		Host.Run(0.6f);
		Drag(F("patchObj"), -0.25f, 1.5f);
		Host.Run(0.6f);
		// After the three patch drops, DressupDialogScene.itemPos must equal patch3's position.
		Assert.Equal(F("patch3").transform.position, DressupDialogScene.itemPos);
		scene.SendMessage("onNose");
		Host.Run(0.6f);
		AssertPanel(true);
	}

	/// <summary>
	/// Shared by car and bridge: the basket box, two cracks, the dump spot around (-1.5, -1.3), the
	/// pouring spot around (0.5, 1.9), the sponge in its holder, the window the towel rubs and
	/// eight hard ice pieces.
	/// </summary>
	const string Cleaning = "b1 3 -3 b2 5 -1 crack1point1 -5 -1.8 crack1point2 -4 -0.8 crack2point1 -3.5 -1.8 crack2point2 -2.5 -0.8 "
		+ "sp1 -2 -1.8 sp2 -1 -0.8 s1 0 1.4 s2 1 2.4 dummyShowel -5.5 0.8 solutionBotle 5.5 1.9 dummySpoungeBasket 5.5 -5 "
		+ "Spounge:dummySpoungeBasket dummyTowel 5.5 -4 window 0 -4 bloodParticles crack1 crack2 showelBasket solution solutionBtn "
		+ "solutionSound basket basketBtn spounge SpoungeBtn dummyBasket towel towelBtn waterImg tools "
		+ "hardIce1 hardIce2 hardIce3 hardIce4 hardIce5 hardIce6 hardIce7 hardIce8 ";

	/// <summary>The shovel, the bottle, the litter, the sponge and the towel, as the car and the
	/// bridge share them.</summary>
	static void Clean(GameObject scene, string litter)
	{
		scene.SendMessage("onShowel");
		Host.Run(0.6f);
		foreach (float x in new[] { -4.5f, -3f })
		{
			Drag(F("dummyShowel"), x, -1.3f);
			Drag(F("dummyShowel"), -1.5f, -1.3f);
		}
		Host.Run(0.2f);
		scene.SendMessage("onSolution");
		Host.Run(0.6f);
		// Pouring at the spot's centre and waiting five seconds leaves the last hard ice piece at
		// y -5.
		Drag(F("solutionBotle"), 0.5f, 1.9f);
		Host.Run(5.2f);
		Assert.Equal(-5f, F("hardIce8").transform.position.y);
		scene.SendMessage("onBasket");
		for (int i = 1; i <= 11; i++) Drag(F(litter + i), 4f, -2f);
		Host.Run(2f);
		scene.SendMessage("onSpounge");
		Host.Run(0.6f);
		for (int i = 1; i <= 6; i++) Rub("Spounge", "dust" + i);
		scene.SendMessage("onGlove");
		Host.Run(0.6f);
		Rub("dummyTowel", "window");
	}

	static GameObject Cleaner<T>(string litter, string spec) where T : MonoBehaviour
	{
		// PlayerPrefsX keeps false under removeads once ads are bought, as
		// EachPurchaseUnlocksWhatWasBought reads it, so these levels run ad-free and
		// AssertPanel(false) expects no ad.
		PlayerPrefsX.SetBool("removeads", false);
		GameObject scene = Level<T>(Cleaning + Row(litter + "{0} {1} 3.2 hint{0}:" + litter + "{0}", 11) + Row(Dust, 6) + spec);
		Add<Drag>("dummyShowel solutionBotle");
		Tool(scene, "Spounge", "dust1 dust2 dust3 dust4 dust5 dust6", "postSpounge");
		Tool(scene, "dummyTowel", "window", "posTowelDone");
		return scene;
	}

	[Fact]
	public void CarLevelPlaysToItsPanelWithThePumpHandedBack()
	{
		GameObject scene = Cleaner<CarLevel>("pickObj", "tire1p1 -5 -3.5 tire1p2 -4 -2.5 tirepos1 -4.5 -3 tire2p1 -3.5 -3.5 tire2p2 -2.5 -2.5 "
			+ "tirepos2 -3 -3 dummyPump 5.5 0.8 solutionInd crackInd1 crackInd2 tireInd1 tireInd2 gas tire1 tire2 handPump handPumpBtn");
		Add<Drag>("pickObj1 pickObj2 pickObj3 pickObj4 pickObj5 pickObj6 pickObj7 pickObj8 pickObj9 pickObj10 pickObj11 dummyPump");
		scene.GetComponent<CarLevel>().showelRect = F("dummyShowel");
		Host.Run(0.1f);
		Clean(scene, "pickObj");
		scene.SendMessage("onPump");
		Host.Run(0.6f);
		// The pump goes on the first tyre's centre; its BoxCollider is gone at once, and the
		// second tyre follows at (-3, -3).
		Drag(F("dummyPump"), -4.5f, -3f);
		Assert.Null(F("dummyPump").GetComponent<BoxCollider>());
		Host.Run(6.1f);
		Drag(F("dummyPump"), -3f, -3f);
		Host.Run(6.6f);
		AssertPanel(false);
		Assert.Equal(0, Count("AdsHandler.ShowLeadboltAlert"));
	}

	[Fact]
	public void BridgeScenePlaysToItsPanelWithBarriersAndConesInPlace()
	{
		GameObject scene = Cleaner<BridgeScene>("dustbinObj", "bar21 -5 -3.5 bar22 -4 -2.5 bar31 -3.5 -3.5 bar32 -2.5 -2.5 "
			+ "v1 -2 -3.5 v2 -1 -2.5 v3 -0.5 -3.5 v4 0.5 -2.5 v5 1 -3.5 v6 2 -2.5 barrier22 -4.5 2 barrier33 -3.3 2 vlc1 -2.1 2 vlc2 -0.9 2 "
			+ "vlc3 0.3 2 iceInd crackInd barrier2 barrier3 barrierInd2 barrierInd3 vlc11 vlc22 vlc33 vlcInd1 vlcInd2 vlcInd3");
		scene.GetComponent<BridgeScene>().showelRect = F("dummyShowel");
		Host.Run(0.1f);
		Clean(scene, "dustbinObj");
		string[] pieces = { "barrier22", "barrier33", "vlc1", "vlc2", "vlc3" };
		// Barriers and cones go to their box centres, x -4.5, -3, -1.5, 0 and 1.5 at y -3.
		for (int i = 0; i < 5; i++) Drag(F(pieces[i]), -4.5f + 1.5f * i, -3f);
		Host.Run(0.6f);
		AssertPanel(false);
	}
}
