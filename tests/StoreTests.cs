/*
 * Drives the store menu, its tabs, offer cards, starter pack and free rewards through Play command
 * scripts and direct calls on the game's statics, asserting on the printed UI text, analytics
 * lines and coin and gem totals. Each test begins from Play.ReturningPlayer on the city map. A
 * purchase is driven in two steps: a tap or PurchaseOffer that the store answers unpaid, then a
 * direct Purchaser.instance.ProcessPurchase with a receipt from Paid, after which the test waits
 * for the credit to show. Statics changed along the way are put back in Dispose.
 */
using System;
using CompleteProject;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and calls Dispose after it, passed or failed, so the
/// reset below runs between every two tests of this class.
/// </summary>
public class StoreTests : IDisposable
{
	// Statics a purchase here changes, put back for the tests that follow.
	public void Dispose()
	{
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;
		Global.isOfferEnableFromServer = false;
		IAPMenuUIElements.launchTime = 1;
		IAPMenuUIElements.OfferShownOnce = false;
	}

	// Test code only: what the store hands the game for a paid purchase of sku (a Google Play
	// receipt, its Payload and json kept as JSON text as the store sends them).
	private static PurchaseEventArgs Paid(string sku)
	{
		// sku is spliced in without escaping, so it must hold no quote or backslash; orderId and
		// purchaseToken are fixed, so every receipt built here carries the same transaction id.
		string json = "{\"orderId\":\"GPA.test-1\",\"packageName\":\"test\",\"productId\":\"" + sku + "\",\"purchaseToken\":\"token-1\"}";
		// Quote turns json into a JSON string value, so the payload reads
		// {"json":"{\"orderId\":...}","signature":"sig"}.
		string payload = "{\"json\":" + Quote(json) + ",\"signature\":\"sig\"}";
		// The payload is quoted once more, so json inside the receipt is escaped twice: each quote
		// of json becomes \\\" here.
		string receipt = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"GPA.test-1\",\"Payload\":" + Quote(payload) + "}";
		// The fourth argument repeats the receipt's TransactionID; the paid coin pack test checks
		// that "GPA.test-1" reaches InAppPurchaseScript.transaction_id.
		Product product = new Product(new ProductDefinition(sku, ProductType.Consumable),
			new ProductMetadata("$4.99", sku, "", "USD", 4.99m), receipt, "GPA.test-1");
		return new PurchaseEventArgs(product);
	}

	private static string Quote(string s)
	{
		// Backslashes are doubled before quotes are escaped; the other order would double the
		// backslash just added to each quote. For a"b\c the result is "a\"b\\c".
		return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
	}

	[Fact]
	public void TheStoreOpensSwitchesItsFourTabsAndClosesByBackKeyAndCloseButton()
	{
		Assert.Contains("state: CitySelectionState", Play.ReturningPlayer() + Play.Commands("show"));

		string open = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "show");
		Assert.Contains("state: StoreMenuState", open);
		// Amounts print with a thousands separator; the same pack credits 3000 coins in the
		// paid-purchase test.
		Assert.Contains("IAPScreen/CoinPackMenu/CoinPack2/Amount: 3,000", open);

		// Tab indexes as checked here: 1 is the gems tab, 2 the free tab, 3 the starter pack
		// pitch; switching hides the coin tiles.
		string gems = Play.Commands("StoreMenuState.OnClickChooseInApp 1", "show");
		Assert.Contains("screen_shown.store.main_store.gems_tab", gems);
		Assert.Contains("IAPScreen/GemPackMenu/GemPack2/Amount:", gems);
		Assert.DoesNotContain("CoinPackMenu/CoinPack2", gems);
		Assert.Contains("screen_shown.store.main_store.free_tab", Play.Commands("StoreMenuState.OnClickChooseInApp 2"));
		Assert.Contains("screen_shown.store.starter_pack_pitch", Play.Commands("StoreMenuState.OnClickChooseInApp 3"));

		// The Escape key alone leaves the store for the map, with no close call.
		string back = Play.Commands("key Escape", "wait 1", "show");
		Assert.Contains("state: CitySelectionState", back);

		// The store is opened again so that the close button path is checked apart from the back
		// key.
		string closed = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "StoreMenuState.OnStoreClose", "wait 1", "show");
		Assert.Contains("state: CitySelectionState", closed);
		Assert.DoesNotContain("IAPScreen/", closed);
		Assert.DoesNotContain("EXCEPTION", open + gems + back + closed);
	}

	[Fact]
	public void InALevelTheStoreHoldsTheClockUntilClosedAndATapHeldBackLeavesItRunning()
	{
		Assert.Contains("state: InGameState", LevelTests.StartCityLevel(1, 1));
		// A tap while a transition holds back taps does not open the store, and the level goes on.
		MenuSystem.isBackDisabled = true;
		string held = Play.Commands("StoreMenuState.OnClickStoreState", "show");
		// Cleared right after the held tap because it is static: left set, the next
		// OnClickStoreState would be held as well.
		MenuSystem.isBackDisabled = false;
		Assert.Contains("state: InGameState", held);
		// A timeScale of 1 shows the level clock still running; the 0 checked below is the clock
		// held while the store is open.
		Assert.Equal(1f, Time.timeScale);

		string open = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "show");
		Assert.Contains("state: StoreMenuState", open);
		Assert.Equal(0f, Time.timeScale);
		string closed = Play.Commands("StoreMenuState.OnStoreClose", "wait 1", "show");
		Assert.Contains("state: InGameState", closed);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("EXCEPTION", held + open + closed);
	}

	[Fact]
	public void ATappedCoinPackIsAnsweredUnpaidAndOfflineTheTapShowsTheNoInternetPopup()
	{
		Play.ReturningPlayer();
		// The tap logs cta_tapped, a cancelled answer and failed_at_store for the same sku, and
		// the coin total stays 0.
		string tap = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "click CoinPack2", "wait 2", "show");
		Assert.Contains("monetization.iap_transaction.cta_tapped {iap_sku_id=coin_pack2", tap);
		Assert.Contains("[Firebase] iap_dia_transaction_user_cancelled", tap);
		Assert.Contains("monetization.iap_transaction.failed_at_store {iap_sku_id=coin_pack2", tap);
		Assert.Contains("MenuHUD/TotalCoins: 0", tap);
		Assert.DoesNotContain("EXCEPTION", tap);

		string offline = Play.Commands("network off", "click CoinPack2", "wait 1", "show");
		Assert.Contains("NotificationPopUp/NotificationText: Please check your internet connection", offline);
	}

	[Fact]
	public void APaidCoinPackIsCreditedAfterTheFlyInAndRecorded()
	{
		Play.ReturningPlayer();
		Play.Commands("StoreMenuState.OnClickStoreState", "wait 1");
		// Both values are read before the purchase so the checks below compare against them rather
		// than against fixed numbers.
		int purchases = Global.noOfPurchasesDone;
		int before = GameManager.TC;

		// The tap is answered unpaid; the test then has the store deliver the purchase.
		string paid = Play.Commands("click CoinPack2", "wait 2");
		// Called directly, as the store would deliver the purchase after the tap; the result is
		// checked below against Complete.
		PurchaseProcessingResult result = Purchaser.instance.ProcessPurchase(Paid("coin_pack2"));
		paid += Play.Commands("wait 2", "show");

		Assert.Equal(PurchaseProcessingResult.Complete, result);
		// CoinPack2 shows an amount of 3,000, so a paid pack adds 3000 to GameManager.TC; the HUD
		// shows it after the two-second wait.
		Assert.Equal(before + 3000, GameManager.TC);
		Assert.Contains("MenuHUD/TotalCoins: 3000", paid);
		Assert.Contains("[Topics] subscribe monetization_buyers", paid);
		Assert.Equal(purchases + 1, Global.noOfPurchasesDone);
		// Exactly one record is expected in the list, and the transaction id from Paid's receipt
		// in InAppPurchaseScript.
		Assert.Single(Purchaser.IapData.purchaseDataList);
		Assert.Equal("GPA.test-1", InAppPurchaseScript.transaction_id);
		Assert.DoesNotContain("EXCEPTION", paid);
	}

	[Fact]
	public void TheCatalogueSetsPackAmountsThePricesComeFromTheStoreAndTheRowsFollowTheVariant()
	{
		Play.ReturningPlayer();
		string open = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "show");
		// The tile price reads $0.01, not the $4.99 in a Paid product's metadata.
		Assert.Contains("CoinPackMenu/CoinPack2/Price: $0.01", open);
		Assert.Contains("CoinPackMenu/CoinPack5/Amount: 40,000", open);
		Assert.Contains("CoinPackMenu/CoinPack6/Amount: 20,000", open);
		Assert.Equal("USD", Global.IAPCurrencyCode);
		// Variant 0 (the default) hides the first row; variant 2 shows both.
		Assert.DoesNotContain("CoinPack1/", open);
		string all = Play.Commands("IAPMenuUIElements.ReArrangeIAPStack 2", "show");
		Assert.Contains("CoinPackMenu/CoinPack1/Amount: 1,000", all);
		Assert.DoesNotContain("EXCEPTION", open + all);
	}

	[Fact]
	public void TheFreeTabPaysTheFollowOpensItsPageAndAsksForALoginBeforeThePageLike()
	{
		Play.ReturningPlayer();
		string tab = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "StoreMenuState.OnClickChooseInApp 2", "show");
		// FreePack5 is the follow reward: 300 coins, paid by FreeRewardSelector 4 below.
		Assert.Contains("FreePackMenu/FreePack5/Button/CoinReward: 300", tab);

		// Selector 3 is the page like: it asks for a Facebook login, and when that is cancelled no
		// coins are paid.
		string like = Play.Commands("StoreMenuState.FreeRewardSelector 3", "wait 1");
		Assert.Contains("FacebookManager: login cancelled", like);
		Assert.Equal(0, GameManager.TC);

		// Selector 4 opens the follow URL and pays 300 coins and 3 gems; selector 2 runs in the
		// same script before the show.
		string follow = Play.Commands("StoreMenuState.FreeRewardSelector 4", "wait 1", "StoreMenuState.FreeRewardSelector 2", "show");
		Assert.Contains("OpenURL: https://twitter.com/examplegamepage", follow);
		Assert.Contains("[Firebase] currency_sourced", follow);
		Assert.Equal(300, GameManager.TC);
		Assert.Equal(3, GameManager.TG);
		// Once paid, the tile shows its InactiveButton.
		Assert.Contains("FreePackMenu/FreePack5/InactiveButton/CoinReward: 300", follow);
		// A second tap on the follow pays nothing more.
		string again = Play.Commands("StoreMenuState.FreeRewardSelector 4", "wait 1");
		Assert.Equal(300, GameManager.TC);
		Assert.DoesNotContain("OpenURL", again);

		string offline = Play.Commands("network off", "StoreMenuState.FreeRewardSelector 4", "wait 1", "show");
		Assert.Contains("NotificationPopUp/NotificationText: Please check your internet connection", offline);
		Assert.Equal(300, GameManager.TC);
		Assert.DoesNotContain("EXCEPTION", tab + like + follow + again + offline);
	}

	[Fact]
	public void TheStarterPackPopupSellsTheDaysPacksUnpaidWhenTappedAndAPaidOneIsCreditedAndEndsTheOffer()
	{
		// A player who has not seen the starter pack: the game config's switch opens it over the map.
		string popup = Play.ReturningPlayer(() =>
		{
			PlayerPrefsX.SetBool("IsPersistentStarterPackShownOnce", false);
			PlayerPrefs.SetString("StarterPackDailySurfacingShownDate", "-1");
		}) + Play.Commands("wait 1", "show");
		Assert.Contains("[Firebase] psp_popup_shown", popup);
		// The price: the store's, or the catalogue's when the store was set up before the popup.
		Assert.Contains("StarterPackPopup/StarterCoinPack/Price: $", popup);
		Assert.Contains("MenuHUD/StarterPackOffer/Frame/Button/Timer: 2d:23h:59m", popup);
		// The sku is read from the system, so the test needs no fixed sku.
		string sku = PersistentStarterPackSystem.instance.starterPackSkus[0];

		string tap = Play.Commands("click StarterCoinPack", "wait 2");
		// As in the coin pack test, the tap is answered unpaid and no coins arrive.
		Assert.Contains("monetization.iap_transaction.failed_at_store {iap_sku_id=" + sku, tap);
		Assert.Equal(0, GameManager.TC);

		// Back closes it; the HUD button opens it again.
		Assert.DoesNotContain("StarterPackPopup/", Play.Commands("key Escape", "wait 1", "show"));
		string again = Play.Commands("click StarterPackOffer/Frame/Button", "wait 1", "show");
		Assert.Contains("psp_floaty_tapped", again);
		Assert.Contains("StarterPackPopup/StarterCoinPack/Price: $", again);

		Play.Commands("click StarterCoinPack", "wait 2");
		// coinDisplay of the sku's first cycle entry must be plain digits, since int.Parse throws
		// on a thousands separator; it is the credit expected below.
		int coins = int.Parse(PersistentStarterPackSystem.instance.GetCycleDataBySku(sku)[0].coinDisplay);
		Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.instance.ProcessPurchase(Paid(sku)));
		string paid = Play.Commands("wait 2", "show");
		Assert.Equal(coins, GameManager.TC);
		Assert.True(PersistentStarterPackSystem.IsPurchasedPersistentStarterPack);
		// After the purchase the HUD offer button's timer is gone and
		// IsPurchasedPersistentStarterPack is set.
		Assert.DoesNotContain("StarterPackOffer/Frame/Button/Timer", paid);

		string closed = Play.Commands("PersistentStarterPackSystem.CloseOfferPopup", "wait 1", "show");
		Assert.DoesNotContain("StarterPackPopup/", closed);
		Assert.DoesNotContain("EXCEPTION", popup + tap + paid + closed);
	}

	[Fact]
	public void TheOffersTabShowsTheServersOfferCardsAPaidCardIsCreditedAndCountsDown()
	{
		Play.ReturningPlayer();
		string tab = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "StoreMenuState.OnClickChooseInApp 3", "wait 1", "show");
		string card = "SpecialOfferGrid/Slot1/CoinOfferCard(Clone)/";
		// Slot1 is the coin card: 20000 bonus coins, which is what a paid special_offer_coin_1
		// credits below.
		Assert.Contains(card + "CoinBonus: 20000", tab);
		Assert.Contains(card + "Price: $4.99", tab);
		Assert.Contains(card + "TimerBox/TimerBg/Timer: 6d:23h:59m", tab);
		// The purchase limit count drops from 3 to 2 after the paid purchase.
		Assert.Contains(card + "Limit/CountBg/Count: 3", tab);
		Assert.Contains("SpecialOfferGrid/Slot2/ComboOfferCard(Clone)/GemBonus: 200", tab);

		string tap = Play.Commands("IAPMenuUIElements.PurchaseOffer special_offer_coin_1", "wait 3");
		Assert.Contains("monetization.iap_transaction.failed_at_store {iap_sku_id=special_offer_coin_1", tap);
		Assert.Equal(0, GameManager.TC);
		// The unpaid answer ends the wait: no timeout popup follows a minute later.
		string later = Play.Commands("wait 62", "show");
		Assert.DoesNotContain("iap_dia_transaction_no_response", later);
		Assert.DoesNotContain("Could not connect to the server", later);

		Play.Commands("IAPMenuUIElements.PurchaseOffer special_offer_coin_1", "wait 3");
		// The second PurchaseOffer starts a new purchase; the coins come from this direct call.
		Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.instance.ProcessPurchase(Paid("special_offer_coin_1")));
		string paid = Play.Commands("wait 2", "show");
		Assert.Equal(20000, GameManager.TC);
		Assert.Contains(card + "Limit/CountBg/Count: 2", paid);
		Assert.DoesNotContain("EXCEPTION", tab + tap + later + paid);
	}

	[Fact]
	public void TheServersOfferPopupShowsOnTheMapWithItsIconAndTellsOfAnEndedOffer()
	{
		IAPMenuUIElements.OfferShownOnce = false; // another test's map may have shown it
		Play.ReturningPlayer();
		string map = Play.Commands("wait 3", "show");
		// On the map three things show at once: the offer popup, its icon and the ended-offer
		// popup.
		Assert.Contains("OfferPopup/Title: Weekly coin offer", map);
		Assert.Contains("OfferIconButton/OfferIconText: Offer", map);
		Assert.Contains("OfferEndedPopup/Panel/Text: The spring offer has ended", map);

		string closed = Play.Commands("click OfferPopupCloseButton", "click OfferEndedCloseButton", "wait 2", "show");
		Assert.DoesNotContain("OfferPopup/Title", closed);
		Assert.DoesNotContain("OfferEndedPopup/", closed);
		Assert.Contains("state: StoreMenuState", Play.Commands("click OfferIconButton", "wait 1", "show"));
		Assert.DoesNotContain("EXCEPTION", map + closed);
	}

	[Fact]
	public void TheNonPayersAndThePayersOfferCardsAreCreditedFromTheServersOfferData()
	{
		Play.ReturningPlayer();
		Global.isOfferEnableFromServer = true;
		SwrveManager.GetInstance().starterPackType = StarterPackType.var_old_starter_pack;
		// SetOfferUI (nothing in src calls it) lays out the old cards that delivery flies the coins from.
		string cards = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "IAPMenuUIElements.SetOfferUI", "wait 1");
		string tap = Play.Commands("IAPMenuUIElements.PurchaseOffer combo_pack_npu_starter_offern", "wait 3");
		Assert.Contains("monetization.iap_transaction.failed_at_store {iap_sku_id=combo_pack_npu_starter_offern", tap);

		// 10000 coins and 50 gems at 200 %.
		Play.Commands("IAPMenuUIElements.PurchaseOffer combo_pack_npu_starter_offern", "wait 3");
		Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.instance.ProcessPurchase(Paid("combo_pack_npu_starter_offern")));
		string paid = Play.Commands("wait 3", "show");
		// 10000 × 200 % = 20000 coins and 50 × 200 % = 100 gems.
		Assert.Equal(20000, GameManager.TC);
		Assert.Equal(100, GameManager.TG);

		// The payer's first offer: 20000 coins and 40 gems at 150 %.
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;
		Play.Commands("IAPMenuUIElements.PurchaseOffer combo_pack_pu_monthly_offer1n", "wait 3");
		Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.instance.ProcessPurchase(Paid("combo_pack_pu_monthly_offer1n")));
		paid += Play.Commands("wait 3", "show");
		// 20000 × 150 % = 30000 coins and 40 × 150 % = 60 gems, added to the first purchase's
		// totals.
		Assert.Equal(20000 + 30000, GameManager.TC);
		Assert.Equal(100 + 60, GameManager.TG);
		Assert.DoesNotContain("EXCEPTION", cards + tap + paid);
	}

	[Fact]
	public void ThePayerTypeFollowsThePurchaseCountAndMovesThePushTopics()
	{
		Play.ReturningPlayer();
		// For this returning profile's purchase count the type is NonPayer.
		Play.Commands("InAppPurchaseScript.SetTypeOfPayer");
		Assert.Equal(TypeOfPayer.NonPayer, InAppPurchaseScript.typeOfPayer);

		// A count of 1 makes a Payer and moves the push topic from non-buyers to one-time buyers.
		string first = Play.Commands("Global.set_noOfPurchasesDone 1", "InAppPurchaseScript.SetTypeOfPayer");
		Assert.Equal(TypeOfPayer.Payer, InAppPurchaseScript.typeOfPayer);
		Assert.Contains("[Topics] unsubscribe monetization_non_buyers", first);
		Assert.Contains("[Topics] subscribe monetization_one_time_buyers", first);

		// Counts of 4 and then 9: together the two calls subscribe to the medium-volume topic,
		// leave it and subscribe to the high-volume one; their order is not checked.
		string more = Play.Commands("Global.set_noOfPurchasesDone 4", "InAppPurchaseScript.SetTypeOfPayer",
			"Global.set_noOfPurchasesDone 9", "InAppPurchaseScript.SetTypeOfPayer");
		Assert.Contains("[Topics] subscribe monetization_medium_volume_buyers", more);
		Assert.Contains("[Topics] unsubscribe monetization_medium_volume_buyers", more);
		Assert.Contains("[Topics] subscribe monetization_high_volume_buyers", more);
		Assert.DoesNotContain("EXCEPTION", first + more);
	}

	[Fact]
	public void AfterALevelTheStarterPackSurfacesAgainOnlyOnceADayHasPassed()
	{
		// The last showing is written as an hour before now, in DateTime's default string form.
		Play.ReturningPlayer(() => PlayerPrefs.SetString("StarterPackDailySurfacingShownDate", DateTime.Now.AddHours(-1).ToString()));
		// As a level result asks, an hour after the last showing: not yet.
		PersistentStarterPackSystem.shouldShowDailySurfacingPopup = true;
		Assert.DoesNotContain("psp_popup_shown", Play.Commands("PersistentStarterPackSystem.CheckPersistentOfferTrigger", "wait 2"));
		// 25 hours back is past a full day, so this check shows the popup.
		PlayerPrefs.SetString("StarterPackDailySurfacingShownDate", DateTime.Now.AddHours(-25).ToString());
		PersistentStarterPackSystem.shouldShowDailySurfacingPopup = true;
		Assert.Contains("psp_popup_shown", Play.Commands("PersistentStarterPackSystem.CheckPersistentOfferTrigger", "wait 2"));
	}

	[Fact]
	public void TheStoresLabelsShowOnlyInTheStore()
	{
		string map = Play.ReturningPlayer() + Play.Commands("show");
		// The reference fill names a label it makes after its field: none of the store's shows on the map.
		foreach (string field in new[] { "starterCoinValueText", "starterGemValueText", "comboCoinValueText", "comboGemValueText", "coinOfferPrice", "gemsOfferPrice", "title", "buttonText", "titleText", "lableOneText" })
			Assert.DoesNotContain("/" + field + ":", map);
		string store = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "show");
		Assert.Contains("CoinPackMenu/ExtraSlot/SubTitle: Coin packs", store);
		Assert.Contains("CoinPackMenu/ExtraSlot/Price: $0.01", store);
		Assert.Contains("CoinPackMenu/CoinPack6/Gems: 80", store);
	}

	[Fact]
	public void BothTabsShowTheAmountAndPriceOfAllSevenTiles()
	{
		Play.ReturningPlayer();
		string coins = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "show");
		// CoinPack7 is the seventh coin tile, 100,000 coins; the gems tab is checked for its sixth
		// and seventh tiles.
		Assert.Contains("CoinPack7/Amount: 100,000", coins);
		Assert.Contains("CoinPack7/Price: $0.01", coins);
		string gems = Play.Commands("StoreMenuState.OnClickChooseInApp 1", "show");
		Assert.Contains("GemPack6/Price: $0.01", gems);
		Assert.Contains("GemPack7/Amount: 2,000", gems);
		Assert.Contains("GemPack7/Price: $0.01", gems);
	}

	[Fact]
	public void ATappedOfferCardStartsItsPurchaseWithItsAmountsAndIsAnsweredUnpaid()
	{
		Play.ReturningPlayer();
		// The card is clicked by its path, unlike the PurchaseOffer calls elsewhere, so the tap
		// goes through the card itself.
		string tap = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "StoreMenuState.OnClickChooseInApp 3", "wait 1",
			"click SpecialOfferGrid/Slot1/CoinOfferCard(Clone)", "wait 3", "show");
		Assert.Contains("sku_category=offer, sku_content=coins", tap);
		Assert.Contains("[Firebase] store_iap_cta_tapped {udid=", tap);
		// custom_metric_1 carries the card's 20000 bonus coins.
		Assert.Contains("custom_metric_1=20000", tap);
		Assert.Contains("monetization.iap_transaction.failed_at_store {iap_sku_id=special_offer_coin_1", tap);
		Assert.Contains("MenuHUD/TotalCoins: 0", tap);
		Assert.DoesNotContain("EXCEPTION", tap);
	}

	[Fact]
	public void ACancelledFacebookLoginLeavesTheLoginPackAvailable()
	{
		Play.ReturningPlayer();
		// Selector 0 is the Facebook login; the free tab is opened again afterwards so the show
		// reflects the cancelled login.
		string login = Play.Commands("StoreMenuState.OnClickStoreState", "wait 1", "StoreMenuState.OnClickChooseInApp 2",
			"StoreMenuState.FreeRewardSelector 0", "wait 1", "StoreMenuState.OnClickChooseInApp 2", "show");
		Assert.Contains("FacebookManager: login cancelled", login);
		// launchedOnce stays false, and FreePack1 keeps its active 500-coin button.
		Assert.False(FacebookManager.launchedOnce);
		Assert.Contains("FreePackMenu/FreePack1/Button/CoinReward: 500", login);
		Assert.DoesNotContain("FreePack1/InactiveButton", login);
	}
}
