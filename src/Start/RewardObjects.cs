/*
 * The reward screens that the menu system object holds: the tabs, quest panel and gift box of the
 * achievements screen, the mission buttons that open it, and the fortune wheel of the slot machine
 * screen (the wheel with its 28 prize sectors, the stake buttons, lights and title).
 */
using UnityEngine;
using UnityEngine.UI;

public static class RewardObjects
{
	/// <summary>Builds the reward screens on the menu system object go (its states already added).</summary>
	public static void Build(GameObject go)
	{
		AchievementsState achievements = go.GetComponent<AchievementsState>();
		Tabs(achievements);
		Quests(achievements);

		// The mission buttons of the in-game HUD and of the result screen open the achievements
		// screen (the level map's button 4).
		LevelSelection levels = go.GetComponent<LevelSelection>();
		go.GetComponent<InGameState>().missionButton.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => levels.OnClickLevelSelectionEvents(4));
		go.GetComponent<LevelResultState>().missionButton.onClick.AddListener(() => levels.OnClickLevelSelectionEvents(4));

		FortuneWheel(go.GetComponent<SlotMachineState>());
	}

	// Tabs 0 quests, 1 achievements, 2 missions: each tab's page and its button group (the
	// selected and the unselected look, both select the tab), and the close button.
	private static void Tabs(AchievementsState state)
	{
		GameObject screen = state.achievementScreen;
		GameObject questTab = SceneKit.Obj("QuestTab", screen, false);
		state.categories = new GameObject[] { questTab, state.achievementGrid.parent.parent.gameObject, state.missionGrid.parent.parent.gameObject };
		string[] names = { "QuestsTab", "AchievementsTab", "MissionsTab" };
		state.enableButtons = new GameObject[3];
		state.disableButtons = new GameObject[3];
		GameObject tabs = SceneKit.Obj("Tabs", screen);
		for (int i = 0; i < names.Length; i++)
		{
			int index = i;
			GameObject group = SceneKit.Obj(names[i], tabs);
			Button on = SceneKit.Obj<Button>("On", group);
			on.onClick.AddListener(() => state.OnClickAchievementCategoryType(index));
			Button off = SceneKit.Obj<Button>("Off", group, false);
			off.onClick.AddListener(() => state.OnClickAchievementCategoryType(index));
			state.enableButtons[i] = on.gameObject;
			state.disableButtons[i] = off.gameObject;
		}
		SceneKit.Obj<Button>("AchievementCloseButton", screen).onClick.AddListener(state.OnClickCloseButton);
		// Covers the missions tab where no mission rows are built (the main menu).
		state.missionHideObject = SceneKit.Obj("MissionHide", screen, false);
	}

	// The quests tab: the window's countdown, three quest rows, the gift box with its fill, open
	// button and help popup, and the notes shown while loading or offline.
	private static void Quests(AchievementsState state)
	{
		GameObject questTab = state.categories[0];
		state.questTimerText = SceneKit.Label("QuestTimer", questTab);
		state.questUI = new QuestUIItems[3];
		for (int i = 0; i < state.questUI.Length; i++)
		{
			GameObject row = SceneKit.Obj("QuestRow" + (i + 1), questTab);
			QuestUIItems q = new QuestUIItems();
			q.claimButtonObject = SceneKit.Obj("ClaimButton", row, false);
			SceneKit.Obj<Button>("Button", q.claimButtonObject);
			q.achievementProgressBar = SceneKit.Obj<Image>("ProgressBar", row);
			q.descriptionText = SceneKit.Label("Description", row);
			q.currentProgressText = SceneKit.Label("Progress", row);
			state.questUI[i] = q;
		}
		GameObject giftBox = SceneKit.Obj("GiftBox", questTab);
		state.giftBoxProgressParent = SceneKit.Obj("GiftBoxProgress", giftBox);
		state.giftBoxFillAmount = SceneKit.Obj<Image>("Fill", state.giftBoxProgressParent);
		state.giftBoxFillAmount.fillAmount = 0f;
		state.giftBoxOpenButton = SceneKit.Obj<Button>("GiftBoxOpenButton", giftBox, false).gameObject;
		state.giftBoxAnimation = SceneKit.Obj("GiftBoxAnimation", giftBox, false);
		SceneKit.Obj<Button>("GiftBoxHelpButton", giftBox).onClick.AddListener(state.OpenGiftboxHelpPopup);
		state.giftBoxHelpPopup = SceneKit.Obj("GiftBoxHelpPopup", state.achievementScreen, false);
		state.giftBoxTimerText = SceneKit.Label("GiftBoxTimer", state.giftBoxHelpPopup);
		SceneKit.Obj<Button>("GiftBoxHelpCloseButton", state.giftBoxHelpPopup).onClick.AddListener(state.CloseGiftboxHelpPopup);
		state.questCompletedToolTip = SceneKit.Obj("QuestCompletedToolTip", questTab, false);
		state.noInternetObject = SceneKit.Localized("QuestNoInternet", questTab, "noInternet").gameObject;
		state.noInternetObject.SetActive(false);
		state.loadingObject = SceneKit.Obj("QuestLoading", questTab, false);
	}

	// The fortune wheel screen: the wheel (Circle) with its 28 sectors named "1".."28", the prize
	// and no-prize sprites, three stake buttons that start a spin, the lights, title and the prize
	// that flies to the coin or gem counter.
	private static void FortuneWheel(SlotMachineState state)
	{
		GameObject screen = SceneKit.Screen("SlotMachineScreen");
		state.slotMachineScreen = screen;
		state.slotMachineCoinsText = SceneKit.Label("Coins", screen);
		state.slotMachineGemsText = SceneKit.Label("Gems", screen);
		state.menuHUDCoinOfferTag = SceneKit.Obj("CoinOfferTag", state.slotMachineCoinsText.gameObject, false);
		state.menuHUDGemOfferTag = SceneKit.Obj("GemOfferTag", state.slotMachineGemsText.gameObject, false);

		FortuneWheelManager wheel = SceneKit.Obj<FortuneWheelManager>("FortuneWheel", screen);
		wheel.Circle = SceneKit.Obj("Wheel", wheel.gameObject);
		RandomRewardPosition layout = SceneKit.Add<RandomRewardPosition>(wheel.Circle);
		layout.imageOfRewardss = new Image[28];
		for (int i = 0; i < layout.imageOfRewardss.Length; i++)
			layout.imageOfRewardss[i] = SceneKit.Obj<Image>((i + 1).ToString(), wheel.Circle);
		foreach (string name in new string[] { "Coin_1", "Coin_2", "Coin_3", "Gems_1", "Gems_2", "Gems_3", "Coin_4", "Gems_4" })
			layout.comboImages.Add(Resources.Load<Sprite>(name));
		foreach (string name in new string[] { "NoCombo_1", "NoCombo_2", "NoCombo_3" })
			layout.noComboImages.Add(Resources.Load<Sprite>(name));

		SlotMachine slot = SceneKit.Obj<SlotMachine>("SlotMachine", screen);
		wheel.slotMachine = slot;
		wheel.randomrewardPosition = layout;
		slot.slotMachineState = state;
		slot.randomRewardPosition = layout;
		GameObject title = SceneKit.Obj("Title", screen);
		slot.slotMachineTitleText = SceneKit.Label("TitleText", title);
		slot.slotMachineTitleLight = SceneKit.Obj("TitleLight", title, false);
		slot.defaultTitleTextColor = Color.white;
		slot.winnerTitleTextColor = new Color(1f, 0.84f, 0f);
		slot.rewardAnimation = SceneKit.Obj("RewardAnimation", screen, false);
		slot.rewardAmount = SceneKit.Label("RewardAmount", slot.rewardAnimation);
		slot.rewardAnimationSprite = new Image[] { SceneKit.Obj<Image>("RewardIcon", slot.rewardAnimation) };
		slot.spriteForReward = new Sprite[] { Resources.Load<Sprite>("Coin"), Resources.Load<Sprite>("Gem") };
		slot.coinTargetTransform = SceneKit.Obj("CoinTarget", state.slotMachineCoinsText.gameObject);
		slot.gemTargetTransform = SceneKit.Obj("GemTarget", state.slotMachineGemsText.gameObject);
		slot.coinAnimator = SceneKit.Obj<Animator>("CoinIcon", state.slotMachineCoinsText.gameObject);
		slot.gemAnimator = SceneKit.Obj<Animator>("GemIcon", state.slotMachineGemsText.gameObject);
		slot.buttonGlowAnimator = SceneKit.Obj("ButtonGlow", screen);
		slot.slotMachineSideLights = new Animator[2];
		slot.slotMachineSideLightImages = new Image[2];
		for (int i = 0; i < 2; i++)
		{
			slot.slotMachineSideLightImages[i] = SceneKit.Obj<Image>("SideLight" + (i + 1), screen);
			slot.slotMachineSideLights[i] = SceneKit.Add<Animator>(slot.slotMachineSideLightImages[i].gameObject);
		}
		slot.arrowLights = new Animator[] { SceneKit.Obj<Animator>("ArrowLight", wheel.gameObject) };

		// The stake buttons (100, 200, 300): each sets its stake index (the table it pays from),
		// starts the spin and turns the wheel.
		slot.buttonImages = new Image[3];
		slot.buttonOnImages = new Sprite[3];
		slot.buttonOffImages = new Sprite[3];
		for (int i = 0; i < 3; i++)
		{
			slot.buttonImages[i] = SceneKit.Obj<Image>("SpinButton" + (i + 1), screen);
			slot.buttonOnImages[i] = Resources.Load<Sprite>("SpinButtonOn" + (i + 1));
			slot.buttonOffImages[i] = Resources.Load<Sprite>("SpinButtonOff" + (i + 1));
			slot.buttonImages[i].sprite = slot.buttonOnImages[i];
			Button button = SceneKit.Add<Button>(slot.buttonImages[i].gameObject);
			int index = i;
			button.onClick.AddListener(() => state.slotMachineButtonIndex = index);
			button.onClick.AddListener(slot.DoRoll);
			button.onClick.AddListener(wheel.TurnWheel);
		}
		SceneKit.Obj<Button>("SlotMachineBackButton", screen).onClick.AddListener(state.OnBack);
	}
}
