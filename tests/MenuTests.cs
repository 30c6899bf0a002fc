/*
 * Builds the menu, level selection and store scenes as functions that Host runs when
 * Application.LoadLevel asks for scene 1, 2 or 7, then drives them by messages, taps and the back
 * key. The checks read Host.log for the calls the scripts make outward, PlayerPrefs for saved
 * state, and object positions and presence for what each scene did; purchases are finished by hand
 * through GoogleIABManager.purchaseSucceeded.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, the rating dialog, the level selection, the store and the music.</summary>
public class MenuTests : HostTest
{
	static void Menu()
	{
		// The rating dialog waits above the view at y 6 and stays there unless offered.
		Lay("foam fg2 more play store removeAds RatingDialog 0 6 bgSound");
		F("RatingDialog").AddComponent<Rating>();
		F("bgSound").AddComponent<BgSoundController>();
		GameObject menu = O("MainMenu");
		menu.AddComponent<MainMenu>();
		// The snow at (0, -2) is a tk2dButton sending tapOnSnow to the menu.
		tk2dButton fg1 = O("fg1", 0f, -2f).AddComponent<tk2dButton>();
		fg1.targetObject = menu;
		fg1.messageName = "tapOnSnow";
	}

	static void Selection()
	{
		Lay("foam foam1 lock2 lock4 bgSound level1Pos -3 0 level2Pos -1 0 level3Pos 1 0 level4Pos 3 0");
		F("bgSound").AddComponent<BgSoundController>();
		// Level buttons start at x 10 and slide to their levelNPos spots; level1 carries 3, the
		// scene its tap is expected to load.
		for (int i = 1; i <= 4; i++) O("level" + i, 10f, 0f).AddComponent<Dialogbtn>().nameOfParent = i + 2;
		O("LevelSelection").AddComponent<LevelSelection>();
	}

	static void Store()
	{
		Lay("StoreSound storeSound");
		GameObject store = O("Store");
		store.AddComponent<SSTouchScript>();
		store.AddComponent<StoreSound>();
	}

	static void Load(int scene, float seconds = 0.1f)
	{
		// The host is reset before each test, so the scene builders are registered on every load.
		Host.RegisterScene(1, Menu);
		Host.RegisterScene(2, Selection);
		Host.RegisterScene(7, Store);
		Application.LoadLevel(scene);
		Host.Run(seconds);
	}

	[Fact]
	public void MainMenuOffersRatingAsksForAdsAnimatesPlayAndLeadsOn()
	{
		// A launch count of 3 gets the rating dialog offered; a count of 1 or a pressed Later does
		// not, as the theory below checks.
		PlayerPrefs.SetInt("rating_dialog", 3);
		Load(1, 2.2f);
		Assert.Equal(1, GameManager.Instance.i_SceneNo);
		Assert.Equal(40, F("foam").renderer.sortingOrder);
		Assert.Equal(-0.2920271f, F("RatingDialog").transform.position.y, 4);
		Assert.Equal(1, Count("AdsController.ShowHeyzapManually"));
		Assert.Equal(1, Count("AdsHandler.VisibleAdmob"));
		// Tapping the snow removes its button, fades it out and, within 1.5 s, moves the menu
		// buttons to these places.
		Tap(Screen(0f, -2f));
		Host.Run(1.5f);
		Assert.Null(F("fg1").GetComponent<tk2dButton>());
		Assert.Equal(0f, F("fg1").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(-3.29f, F("more").transform.position.x, 3);
		Assert.Equal(3.01f, F("play").transform.position.x, 3);
		Assert.Equal(-2.41f, F("store").transform.position.x, 3);
		Assert.Equal(-1.41f, F("removeAds").transform.position.x, 3);
		F("MainMenu").SendMessage("onMoreFun");
		// The back key brings up the native exit alert, and its yes answer quits.
		Back();
		F("MainMenu").SendMessage("exitGame", "yes");
		Assert.Equal(1, Count("AdsHandler.LoadZalvozoMoreFun"));
		Assert.Contains("AdsHandler.loadAndroidNative", Host.log);
		Assert.Contains("AndroidJavaObject NativeAlert.showAlert(exitGame, MainMenu, Are you sure you want to exit ?)", Host.log);
		Assert.Contains("Application.Quit", Host.log);
		F("MainMenu").SendMessage("onStore");
		Host.Frame();
		Assert.Equal(7, Application.loadedLevel);
		Load(1);
		F("MainMenu").SendMessage("onPlay");
		Host.Frame();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(3, true)]
	public void MainMenuOffersNoRatingOffItsLaunchOrAfterLater(int launches, bool laterPressed)
	{
		PlayerPrefs.SetInt("rating_dialog", launches);
		GameManager.Instance.onceLaterPressed = laterPressed;
		Load(1, 2.2f);
		Assert.Equal(6f, F("RatingDialog").transform.position.y);
	}

	[Fact]
	public void RatingDialogMailsRatesOrGoesAndIsNotOfferedAgain()
	{
		PlayerPrefs.SetInt("rating_dialog", 3);
		Load(1, 2.2f);
		GameObject dialog = F("RatingDialog");
		// Mailing moves the dialog out to x -6 and counts as Later pressed.
		dialog.SendMessage("SendEmail");
		Host.Run(0.6f);
		Assert.Contains("Application.OpenURL mailto:feedback@snowgame.example?subject=Feeback&body=", Host.log);
		Assert.Equal(-6f, dialog.transform.position.x);
		Assert.True(GameManager.Instance.onceLaterPressed);
		dialog.SendMessage("rateUs");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.zalvozo.snow.clean", Host.log);
		// Rating saves a non-empty RatingDate, and the reload below no longer offers the dialog.
		Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
		dialog.SendMessage("destroyDialog");
		Host.Frame();
		Assert.Null(F("RatingDialog"));
		Load(1, 2.2f);
		Assert.Equal(6f, F("RatingDialog").transform.position.y);
	}

	[Fact]
	public void LevelSelectionSlidesTheLevelsInAndATapLoadsTheLevel()
	{
		Load(2, 2.7f);
		Assert.Equal(2, GameManager.Instance.i_SceneNo);
		Assert.NotNull(F("lock2"));
		Assert.NotNull(F("lock4"));
		// Nothing bought, so both locks stay; one interstitial call is made, and the buttons have
		// slid to x -3 and 3.
		Assert.Equal(1, Count("AdsHandler.ShowAdmobInterstitial"));
		Assert.Equal(-3f, F("level1").transform.position.x, 3);
		Assert.Equal(3f, F("level4").transform.position.x, 3);
		Tap(Screen(-3f, 0f));
		Assert.Equal(1, Count("AdsHandler.HideAdmob"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionBackKeyDropsTheMusicAndGoesToTheMenu()
	{
		Load(2);
		GameObject music = F("bgSound");
		Back();
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(music);
		Assert.True(F("bgSound"));
	}

	[Fact]
	public void StoreAnswersUnpaidAndABoughtLevelOpensAndLoads()
	{
		Load(2);
		// 4 on a locked level leads to the store, which, entered from here, drops storeSound and
		// plays no store music.
		F("LevelSelection").SendMessage("levelSelector", 4);
		Host.Run(0.1f);
		Assert.Equal(7, Application.loadedLevel);
		Assert.Contains("GoogleIAB.init", Host.log);
		Assert.Null(F("storeSound"));
		Assert.False(F("StoreSound").audio.isPlaying);
		GameObject store = F("Store");
		store.SendMessage("BuySecondLevel");
		Assert.Contains("GoogleIAB.purchaseProduct scu_unlock_second_level", Host.log);
		Assert.Contains("FlurryAgent.logEvent Second Shop Scene", Host.log);
		// The purchase fails as unpaid and the lock flag stays true; only purchaseSucceeded below
		// opens the second level.
		Assert.Contains("**** purchaseFailedEvent: unpaid: scu_unlock_second_level", Host.log);
		Assert.True(PlayerPrefsX.GetBool("scu_unlock_second_level", true));
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "scu_unlock_second_level" });
		store.SendMessage("backButton");
		Host.Run(0.1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(F("lock2"));
		Assert.NotNull(F("lock4"));
		// 6 still leads to the store because the fourth level is locked, while 4 now loads scene 4
		// directly.
		F("LevelSelection").SendMessage("levelSelector", 6);
		Host.Run(0.1f);
		Assert.Equal(7, Application.loadedLevel);
		F("Store").SendMessage("backButton");
		Host.Run(0.1f);
		F("LevelSelection").SendMessage("levelSelector", 4);
		Host.Frame();
		Assert.Equal(4, Application.loadedLevel);
	}

	[Theory]
	[InlineData("Buy_All_ButtonClick", "scu_unlock_all", "All Unlock", true, true, true)]
	[InlineData("BuySecondLevel", "scu_unlock_second_level", "Second Shop Scene", true, false, false)]
	[InlineData("BuyForthLevel", "scu_unlock_forth_level", "Forth Shop Scene", false, true, false)]
	[InlineData("onRemoveAds", "scu_removeads", "removeAds", false, false, true)]
	public void EachPurchaseUnlocksWhatWasBought(string button, string sku, string flurry, bool second, bool forth, bool ads)
	{
		Load(7);
		F("Store").SendMessage(button);
		Assert.Contains("GoogleIAB.purchaseProduct " + sku, Host.log);
		Assert.Contains("FlurryAgent.logEvent " + flurry, Host.log);
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku });
		// Each flag reads true when it is stored false, which marks the item as bought; the full
		// pack sets all three.
		Assert.Equal(second, !PlayerPrefsX.GetBool("scu_unlock_second_level", true));
		Assert.Equal(forth, !PlayerPrefsX.GetBool("scu_unlock_forth_level", true));
		Assert.Equal(ads, !PlayerPrefsX.GetBool("removeads", true));
	}

	[Fact]
	public void StoreFromTheMenuPlaysItsMusicReturnsThereAndStopsListeningWhenLeft()
	{
		Load(1);
		F("MainMenu").SendMessage("onStore");
		Host.Run(0.1f);
		Assert.True(F("StoreSound").audio.isPlaying);
		Assert.NotNull(F("storeSound"));
		F("Store").SendMessage("CrossButtonUp");
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		// The store is gone, so this success leaves removeads untouched.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "scu_unlock_all" });
		Assert.True(PlayerPrefsX.GetBool("removeads", true));
		F("MainMenu").SendMessage("onStore");
		Host.Run(0.1f);
		Back();
		Assert.Equal(1, Application.loadedLevel);
		F("MainMenu").SendMessage("onStore");
		Host.Run(0.1f);
		F("Store").SendMessage("onBackButton");
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AfterRemoveAdsTheMenusAskForNoAd()
	{
		Utils.removeads();
		Load(1);
		Load(2, 1f);
		F("LevelSelection").SendMessage("levelSelector", 3);
		// Only the hide call may appear once remove-ads is recorded.
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Ads") && l != "AdsHandler.HideAdmob");
	}

	[Fact]
	public void OneBackgroundMusicLivesOnAcrossSceneLoads()
	{
		GameObject second = null;
		// Scene 3 brings a second music object; the first one lives on and the newcomer is
		// destroyed.
		Host.RegisterScene(3, () => (second = O("bgSound")).AddComponent<BgSoundController>());
		Load(1);
		GameObject music = F("bgSound");
		Load(3);
		Assert.True(music);
		Assert.False(second);
	}
}
