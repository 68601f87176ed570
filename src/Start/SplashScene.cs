/*
 * The scene "Splash": the game's first scene. It holds the services that live on across scenes
 * (analytics, Swrve with its in-app-message blocker, the session and the backend client), the
 * phone bridges, and ServerDataHandler with the loading screen, the login screen and its popups.
 */
using UnityEngine;
using UnityEngine.UI;
using Playblazer;

public static class SplashScene
{
	public static void Build()
	{
		// Services kept across scenes; each keeps its first instance only.
		SceneKit.Obj<AnalyticsManager>("AnalyticsManager");
		SceneKit.Obj<AWSAnalytics>("AWSAnalytics");
		SwrveManager swrve = SceneKit.Obj<SwrveManager>("SwrveManager");
		// The blocker is up only while an in-app message shows (IsIamEnabled reads activeSelf).
		swrve.colliderObjectForIAM = SceneKit.Canvas("InAppMessageBlocker", swrve.gameObject, false);
		SessionHandler session = SceneKit.Obj<SessionHandler>("SessionHandler");
		session.serverDataConfigHandler = SceneKit.Add<ServerDataConfigHandler>(session.gameObject);
		// The special-offer card prefabs (kept under an inactive holder, as prefabs sit outside the scene).
		GameObject cards = SceneKit.Obj("OfferCardPrefabs", session.gameObject, false);
		session.serverDataConfigHandler.specialOfferCoinObject = OfferCard("CoinOfferCard", cards);
		session.serverDataConfigHandler.specialOfferGemObject = OfferCard("GemOfferCard", cards);
		session.serverDataConfigHandler.specialOfferComboObject = OfferCard("ComboOfferCard", cards);
		session.serverDataConfigHandler.specialOfferBonusObject = OfferCard("BonusOfferCard", cards);
		// The backend client hands a successful login to the splash (its On Login event).
		SceneKit.Obj<PBManager>("PBManager").onLogin.AddListener(() => ServerDataHandler.instance.OnBackendLogin());
		// A reload from the menu (refresh, the maintenance close) logs in again: the first login's
		// scene-load flags are cleared.
		if (Global.m_bIsRefreshFromSettings)
		{
			Global.m_bIsRefreshFromSettings = false;
			ServerDataHandler.sceneLoadCalled = false;
			PBManager.instance.isSceneLoadCalled = false;
		}

		// The phone bridges of this scene.
		SceneKit.Obj<AndroidNative>("AndroidNative");
		SceneKit.Obj<FacebookManager>("FacebookManager");
		SceneKit.Obj<GooglePlayServices>("GooglePlayServices");

		GameObject canvas = SceneKit.Canvas("SplashCanvas");
		CanvasScaler scaler = SceneKit.Add<CanvasScaler>(canvas);

		GameObject handlerObject = SceneKit.Obj("ServerDataHandler", canvas);
		SceneKit.Add<AudioSource>(handlerObject);
		ServerDataHandler handler = handlerObject.AddComponent<ServerDataHandler>();
		handler.soundManagerForSplash = SceneKit.Obj<SoundManagerForSplash>("SoundManagerForSplash", canvas);
		handler.canvas = scaler;
		handler.applicationCurrentVersionCode = 1;
		handler.sceneName = "MainMenu";
		handler.noInternetConnectionText = Localization.Get("checkInternetConnection1");
		handler.loadingTextData = new LoadingTextData();
		handler.loadingTextData.Tips = new string[] { "tip1", "tip2", "tip3", "tip4", "tip5" };

		// The loading screen, up until the login buttons show.
		handler.loadingAnimatorObject = SceneKit.Obj("LoadingAnimator", canvas);
		handler.loadingText = SceneKit.Label("LoadingText", handler.loadingAnimatorObject);
		handler.loadingTipsObject = SceneKit.Obj("LoadingTips", canvas);
		handler.tiptxt = SceneKit.Label("TipText", handler.loadingTipsObject);

		// The login screen: Facebook login with its reward, and the guest login.
		GameObject login = SceneKit.Obj("LoginButtons", canvas, false);
		handler.facebookButtonParent = login;
		handler.facebookButton = SceneKit.Obj<Button>("FacebookButton", login).gameObject;
		handler.fbLoginCoinText = SceneKit.Label("FBLoginCoinText", handler.facebookButton);
		handler.fbLoginGemText = SceneKit.Label("FBLoginGemText", handler.facebookButton);
		handler.giftBox = SceneKit.Obj("GiftBox", handler.facebookButton);
		handler.fbRewardObject = SceneKit.Obj("FBReward", handler.facebookButton);
		Button guest = SceneKit.Obj<Button>("GuestButton", login);
		guest.onClick.AddListener(handler.GuestLogin);
		SceneKit.Label("GuestText", guest.gameObject, "Play as Guest");

		// The terms line under the buttons: "Terms of Use and Privacy Policy".
		handler._TermsOfuse = SceneKit.Obj("TermsOfUse", canvas, false);
		handler._TermsOfuse_English = SceneKit.Obj("TermsOfUseEnglish", handler._TermsOfuse);
		handler._TermsOfuse_Arabic = SceneKit.Obj("TermsOfUseArabic", handler._TermsOfuse, false);
		handler.termsOfUseRect = LinkText("TermsText", handler._TermsOfuse_English, "Terms of Use", handler.GoToTermsOfUse);
		handler.andTextRect = SceneKit.Label("AndText", handler._TermsOfuse_English, "and").GetComponent<RectTransform>();
		handler.privacyPolicyRect = LinkText("PrivacyText", handler._TermsOfuse_English, "Privacy Policy", handler.GoToPrivacyPolicy);

		// Popups, all closed at start.
		handler.pressAgainToExit = SceneKit.Obj("PressAgainToExit", canvas, false);
		handler.permissionPopup = SceneKit.Obj("PermissionPopup", canvas, false);
		handler.additionalPermissionPopup = SceneKit.Obj("AdditionalPermissionPopup", canvas, false);
		handler.internetConnectionPopup = SceneKit.Obj("InternetConnectionPopup", canvas, false);
		handler.errorPopUp = SceneKit.Obj("ErrorPopUp", canvas, false);
		handler.multipleDeviceOnlinePopUp = SceneKit.Obj("MultipleDeviceOnlinePopUp", canvas, false);
		handler.notificationPopUp = SceneKit.Obj("NotificationPopUp", canvas, false);
		handler.notificationTitleText = SceneKit.Label("NotificationTitleText", handler.notificationPopUp);
		handler.notificationText = SceneKit.Label("NotificationText", handler.notificationPopUp);

		// The clouds that open the demo level (the first one's animation loads it).
		handler.cloudObj = SceneKit.Many("Cloud", 2, canvas, false);
		handler.cloudObj[0].AddComponent<DemoLevelCloud>();
	}

	// An offer card: its 2x/3x badges, amounts, price, timer (shown with its grandparent) and
	// count (the text beside it, child 0, shows the maximum).
	private static GameObject OfferCard(string name, GameObject parent)
	{
		OfferStack card = SceneKit.Obj<OfferStack>(name, parent);
		card.coinMultiplierObjects = SceneKit.Many("CoinMultiplier", 2, card.gameObject, false);
		card.gemMultiplierObjects = SceneKit.Many("GemMultiplier", 2, card.gameObject, false);
		card.coinBonusAmountText = SceneKit.Label("CoinBonus", card.gameObject);
		card.gemBonusAmountText = SceneKit.Label("GemBonus", card.gameObject);
		card.coinAmountText = SceneKit.Label("CoinAmount", card.gameObject);
		card.gemAmountText = SceneKit.Label("GemAmount", card.gameObject);
		card.buyPrice = SceneKit.Label("Price", card.gameObject);
		card.timerText = SceneKit.Label("Timer", SceneKit.Obj("TimerBg", SceneKit.Obj("TimerBox", card.gameObject)));
		card.limit = SceneKit.Obj("Limit", card.gameObject, false);
		GameObject count = SceneKit.Obj("CountBg", card.limit);
		SceneKit.Label("Max", count);
		card.offerLimit = SceneKit.Label("Count", count);
		return card.gameObject;
	}

	// A link text with its underline (child 0) and the button that opens the page.
	private static RectTransform LinkText(string name, GameObject parent, string text, UnityEngine.Events.UnityAction open)
	{
		Text link = SceneKit.Label(name, parent, text);
		SceneKit.Obj(name + "Underline", link.gameObject);
		SceneKit.Add<Button>(link.gameObject).onClick.AddListener(open);
		return link.GetComponent<RectTransform>();
	}
}
