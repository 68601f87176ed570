// Enums of the store and offer code (purchases, payer type, A/B variants, offer kinds).

/// <summary>
/// The pack whose coins and gems InAppPurchaseScript.UpdateCoinsAndGoldAfterAnim credits. The
/// starter_v3 names equal their store product ids: they are built from the SKU string
/// (PersistentStarterPackSystem, IAPMenuUIElements).
/// </summary>
public enum PackRequested
{
	Default,
	coinpack1, coinpack2, coinpack3, coinpack4, coinpack5, coinpack6,
	gempack1, gempack2, gempack3, gempack4, gempack5, gempack6,
	combopack1,
	starter_coin_pack, starter_gem_pack,
	starter_coin_pack1, starter_gem_pack1,
	offer_coin_pack1, offer_coin_pack2, offer_gem_pack1, offer_gem_pack2,
	christmasOffer_coinpack2, christmasOffer_coinpack3, christmasOffer_coinpack4, christmasOffer_coinpack5,
	christmasOffer_gempack2, christmasOffer_gempack3, christmasOffer_gempack4, christmasOffer_gempack5,
	chineseOffer_coinPack2, chineseOffer_coinPack3, chineseOffer_coinPack4, chineseOffer_coinPack5, chineseOffer_coinPack6,
	chineseOffer_gemPack2, chineseOffer_gemPack3, chineseOffer_gemPack4, chineseOffer_gemPack5, chineseOffer_gemPack6,
	easterOffer_comboPack,
	npu_starter_offer, npu_fortnightly_offer, npu_monthly_offer,
	pu_monthly_offer1, pu_monthly_offer2, pu_monthly_offer3,
	pu_fortnightly_offer1, pu_fortnightly_offer2, pu_fortnightly_offer3,
	coin_pack2_npu_anniversary_offer, coin_pack3_npu_anniversary_offer, coin_pack4_pu_anniversary_offer, coin_pack6_pu_anniversary_offer,
	gem_pack3_npu_anniversary_offer, gem_pack4_pu_anniversary_offer, gem_pack5_npu_anniversary_offer, gem_pack6_pu_anniversary_offer,
	combo_pack_pu_anniversary_offer,
	combo_pack_cms_5, combo_pack_cms_10,
	cascade,
	starter_v3_coin_pack1, starter_v3_coin_pack2, starter_v3_coin_pack3,
	starter_v3_gem_pack2, starter_v3_gem_pack3, starter_v3_gem_pack5,
	starter_v3_combo_pack_5, starter_v3_combo_pack_10, starter_v3_combo_pack_20, starter_v3_combo_pack_100
}

/// <summary>
/// Player category from the purchase history (InAppPurchaseScript.SetTypeOfPayer). NonPayer is
/// the value before the first classification.
/// </summary>
public enum TypeOfPayer
{
	NonPayer,
	Payer,
	OfferConvertedPayer
}

/// <summary>
/// A/B variant of the first store rows; IAPMenuUIElements.ReArrangeIAPStack takes it as an int:
/// 0 = default, 1 = both first packs hidden, 2 = both shown.
/// </summary>
public enum IAP_type
{
	case_none,
	case_Only_1_D,
	case_1_3_D,
	group_a
}

/// <summary>Which starter-pack system runs (A/B string from SwrveManager).</summary>
public enum StarterPackType
{
	var_old_starter_pack,
	var_new_starter_pack,
	var_no_starter_pack
}

/// <summary>Which SKU lists the persistent starter pack uses: Escalate lists or Large lists.</summary>
public enum StarterPackSkuSet
{
	var_escalating_combo_pack,
	var_escalate_cycle_1
}

/// <summary>Server offerType of a non-payer offer (compared as an int).</summary>
public enum NonPayerOfferType
{
	Coins,
	Gems,
	CoinsVG,
	CoinsUSD
}

/// <summary>Server offerType of a payer offer (compared as an int).</summary>
public enum PayerOfferType
{
	Coins,
	Gems,
	CoinsVG,
	CoinsUSD
}

/// <summary>Server offerType of an offer card (compared as an int): which amounts the card shows.</summary>
public enum OfferType
{
	BothCoinAndGem,
	CoinGold,
	GemGold,
	BonusGold
}
