/*
 * Handles the purchase of the location selected in Global.cityID from the city selection menu. A
 * tap compares GameManager.TC and GameManager.TG with unlockCityCoinsRequired and
 * unlockCityGemsRequired for that index, using half of each cost when city 6 has a running
 * discount and the full cost otherwise. On success the method sets the unlock flag and recounts
 * unlocked locations for player properties and analytics. It may then pick a challenge city,
 * refresh the map, deduct the cost, send a currency_sunk event, and move the push topic
 * subscription to the new location. It then closes popups, saves, and opens either the stat screen
 * or an onboarding. On a shortfall it only opens a not-enough popup and sets storeID, with no
 * unlock, deduction or save.
 */
using UnityEngine;

public partial class CitySelectionState : MenuState 
{
    /// <summary>
    /// Handles a tap on the unlock button for the location in Global.cityID. The player pays either
    /// half or full cost, the location is marked unlocked, and analytics, push topics, challenge
    /// selection, the map and the save are updated. If the player is short on either currency, a
    /// not-enough popup opens instead. Global.cityID must be a valid index into
    /// unlockCityCoinsRequired, unlockCityGemsRequired, citiesUnlocked, cities and
    /// cityNamesForAnalytics.
    /// </summary>
    public void OnClickUnlockCityButton()
    {
        // The half-price path needs all three: a recorded discount start time, city 6, and an
        // offer that has not expired. If any one fails, control falls to the full-price test at
        // the else-if below.
        if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.cityID == 6 && !Global.IsLocationDiscountTimerExpiredNew) {
            // Both balances are tested against half of the listed cost. If the cost arrays hold
            // integers, an odd cost rounds down: 2501 coins becomes 1250, and a cost of 1 becomes
            // 0.
            if (GameManager.TC >= Global.unlockCityCoinsRequired[Global.cityID] / 2 && GameManager.TG >= Global.unlockCityGemsRequired[Global.cityID] / 2) {
                // On this path the tap sound plays before any state changes. Both shortfall popups
                // further down play SFX_BUTTON_TAP_DISABLE instead.
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                // Cleared because this unlock is paid from the player's balance.
                CustSupport.isCityUnlockedUsingCustomerSupport = false;
                // The flag is set before the count below, so the new city is included. Three
                // cities already unlocked gives a total of 4.
                Global.citiesUnlocked[Global.cityID] = true;
                // The counter starts at zero and is rebuilt from citiesUnlocked on each tap, so
                // the number reported never depends on a count kept elsewhere.
                int totalLocationsOpened = 0;
                // Every true entry is counted, not just the newest. The total therefore stays
                // correct even if locations were unlocked out of order.
                for (int i = 0; i < Global.citiesUnlocked.Length; i++) {
                    // Each true entry adds one. With citiesUnlocked holding {true, false, true,
                    // true} after this purchase, the loop ends with totalLocationsOpened at 3.
                    if (Global.citiesUnlocked[i]) {
                        // The counter only goes up here. It is never reset inside the loop, so
                        // after the last index it holds the full count.
                        totalLocationsOpened++;
                    }
                }
                // The recount goes to the properties manager first, then to the analytics user
                // properties on the next line. Both receive the same number.
                TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalLocationsOpened(totalLocationsOpened);
                // ToString turns the count into text for the user-property call. A count of 4 is
                // sent as the string "4".
                AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_locations_bought, totalLocationsOpened.ToString());
                // This must be set before the eligibility loop below, which compares each entry
                // against it.
                Global.LatestUnlockedCityID = Global.cityID;
                // Challenge selection runs only while ChallengeFirstTime is set and no seasonal
                // event is running or conflicting with challenges.
                if (Global.ChallengeFirstTime && !SeasonalEventManager.isSeasonalEventRunning && !SeasonalEventManager.isConflictsWithChallenge) {
                    // The flag starts false. It becomes true only if the loop below finds the
                    // newly unlocked city in citiesEligibleForChallengeArray.
                    bool isEligibleForChallenge = false;
                    // This is a linear search over the eligible list. With a list of {2, 5, 9} and
                    // LatestUnlockedCityID 5, the loop stops at index 1. An empty list leaves the
                    // flag false.
                    for (int j = 0; j < citiesEligibleForChallengeArray.Length; j++) {
                        // LatestUnlockedCityID was just set to Global.cityID, so this compares
                        // each eligible entry with the city being bought on this tap.
                        if (citiesEligibleForChallengeArray[j] == Global.LatestUnlockedCityID) {
                            // A match here is the only place the flag turns true. Later in this
                            // method it only decides between a direct pick and the round-robin
                            // pick.
                            isEligibleForChallenge = true;
                            // The loop stops at the first match. A repeated entry in the eligible
                            // list therefore gives the same result as a single one.
                            break;
                        }
                    }
                    // A challenge city is chosen only when none is set yet (-1). An existing
                    // selection is never replaced by this unlock.
                    if (Global.cityIDForEnableChallenge == -1) {
                        // The eligibility flag is read only inside this block. When a challenge
                        // city is already set, the search above has no effect on any state.
                        if (isEligibleForChallenge) {
                            // The city just bought becomes the challenge city directly, and
                            // RoundRobinIndexForChallenge keeps whatever value it had before.
                            Global.cityIDForEnableChallenge = Global.LatestUnlockedCityID;
                        }
                        else {
                            // This writes a shared global, not a local.
                            // RoundRobinIndexForChallenge stays 0 after this method returns, as
                            // well as being the index read on the next statement.
                            Global.RoundRobinIndexForChallenge = 0;
                            // When the new city is not eligible, the round-robin restarts at index
                            // 0 and the first eligible city is chosen.
                            // citiesEligibleForChallengeArray must hold at least one entry,
                            // because index 0 is read without a length check.
                            Global.cityIDForEnableChallenge = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                        }
                        // The server's choice overrides the local pick, but only when it is not
                        // -1, its challenge is not completed, and that city is unlocked. The -1
                        // test comes first, so the array lookups never see -1. Any other value
                        // must be a valid index into isChallangeCompleted and citiesUnlocked. The
                        // unlock flag is already set here, so the city just bought counts as
                        // unlocked for this test.
                        if (Global.cityIDForEnableChallengeOnServer != -1 && !Global.isChallangeCompleted[Global.cityIDForEnableChallengeOnServer] && Global.citiesUnlocked[Global.cityIDForEnableChallengeOnServer]) {
                            // When all three server conditions hold, the server value replaces
                            // whichever local pick was made just above, whether direct or
                            // round-robin.
                            Global.cityIDForEnableChallenge = Global.cityIDForEnableChallengeOnServer;
                            // preCityIDForEnableChallenge is written only when the server override
                            // applies. A local pick leaves its previous value in place.
                            Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
                        }
                    }
                }
                // These refreshes run after the unlock flag is set, so they see the city as open.
                CheckCities();
                // CheckCities and both A/B test checks run after the challenge fields are settled
                // and before any amount is deducted from TC or TG.
                CheckRamenStreetAbTest();
                // Both A/B checks run on every successful unlock, whatever the value of
                // Global.cityID.
                CheckTacoStreetAbTest();
                // The flag was set to true just above, so these two lines always hide the locked
                // item and show the unlocked one.
                cities[Global.cityID].itemLocked.SetActive(!Global.citiesUnlocked[Global.cityID]);
                // cities is indexed by Global.cityID like the cost arrays, so its entries must
                // line up with them. Only the entry for the city just bought is toggled here.
                cities[Global.cityID].itemUnlocked.SetActive(Global.citiesUnlocked[Global.cityID]);
                // This repeats the start-time and city tests from the top of the method but not
                // the expiry test. The choice between half and full deduction on this path rests
                // on those two conditions alone.
                if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.cityID == 6) {
                    // The deduction uses the same halves that the check at the top tested, so
                    // neither balance can go below zero here.
                    GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID] / 2;
                    // Worked example: a listed cost of 3000 in unlockCityCoinsRequired and 40 in
                    // unlockCityGemsRequired takes 1500 from TC and 20 from TG. With TC at 3200
                    // and TG at 50, they end at 1700 and 30.
                    GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID] / 2;
                    // XP is granted after both amounts are deducted and before the spend totals
                    // and sink fields are updated.
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    // Lifetime spend totals grow by the amount actually charged: halves here, full
                    // costs on the other path. The achievement checks further down run after these
                    // totals change.
                    Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID] / 2;
                    // With a listed coin cost of 3000, totalCoinsSpent grows by 1500 on this path,
                    // the same amount taken from TC.
                    Global.totalCoinsSpent += Global.unlockCityCoinsRequired[Global.cityID] / 2;
                    // All sink fields are assigned just before the currency_sunk event is sent. If
                    // that event reads these globals, the send has to stay after them.
                    Global.sinkType = "Location Unlock";
                    // pcSunk and pcSunkDouble carry the gem amount, and gcSunk and gcSunkDouble
                    // carry the coin amount. Each pair is set as a string and as a number.
                    Global.pcSunk = (Global.unlockCityGemsRequired[Global.cityID] / 2).ToString();
                    // gcSunk holds the halved coin amount as text. For a listed cost of 3000 it
                    // becomes the string "1500".
                    Global.gcSunk = (Global.unlockCityCoinsRequired[Global.cityID] / 2).ToString();
                    // The numeric copies come from the same halved expressions as the strings, so
                    // each string and number pair reports the same amount.
                    Global.gcSunkDouble = Global.unlockCityCoinsRequired[Global.cityID] / 2;
                    // For a listed gem cost of 40, pcSunkDouble becomes 20 and pcSunk above
                    // becomes "20".
                    Global.pcSunkDouble = Global.unlockCityGemsRequired[Global.cityID] / 2;
                    // Concatenating with string.Empty always produces a string, because a null
                    // entry concatenates as empty text.
                    Global.upgradeName = string.Empty + cityNamesForAnalytics[Global.cityID];
                    // Zeroed because a location unlock has no upgrade level. This keeps a level
                    // from an earlier sink from being reused.
                    Global.itemCurrentUpgradeLevel = 0;
                    // The sink name is a fixed location_unlock. prefix followed by the name the
                    // analytics manager returns for this city ID. That name comes from a different
                    // lookup than upgradeName, which reads cityNamesForAnalytics.
                    Global.currencySunkNameForSwrve = "location_unlock." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID);
                    // One currency_sunk event is sent per successful unlock on this path. It comes
                    // after XP, the spend totals and every sink field have been updated.
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
                    // City 6 maps to topic number 7. Only location_unlocked_7_bbq stays
                    // subscribed, and all other location topics and topic_last_level_stuck are
                    // dropped.
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                    // Each topic call fetches the topics manager again through GetInstance. The
                    // fifteen location topics and the stuck-level topic are each handled by one
                    // call.
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                    // This is the only subscribe call in the block. Its topic number 7 is cityID 6
                    // plus one, the same mapping the full-price switch uses.
                    TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_7_bbq");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                    // topic_last_level_stuck is removed on every successful unlock. This block
                    // drops it after the location topics.
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("topic_last_level_stuck");
                }
                else {
                    // The full listed cost is subtracted here. Worked example: 3000 in
                    // unlockCityCoinsRequired and 40 in unlockCityGemsRequired lower TC by 3000
                    // and TG by 40.
                    GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID];
                    GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID];
                    // XP is granted after the deduction, in the same position as in the half-price
                    // block above.
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    // The spend totals grow by the full amounts just taken. For a gem cost of 40,
                    // totalGemsSpent rises by 40.
                    Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID];
                    Global.totalCoinsSpent += Global.unlockCityCoinsRequired[Global.cityID];
                    // The sink type text is the same on every success path. Only the amounts in
                    // the sink fields show whether half or full was charged.
                    Global.sinkType = "Location Unlock";
                    // The full gem cost as text. A cost of 40 becomes the string "40".
                    Global.pcSunk = Global.unlockCityGemsRequired[Global.cityID].ToString();
                    Global.gcSunk = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                    // The numeric coin amount equals the full listed cost, matching gcSunk on the
                    // previous line.
                    Global.gcSunkDouble = Global.unlockCityCoinsRequired[Global.cityID];
                    Global.pcSunkDouble = Global.unlockCityGemsRequired[Global.cityID];
                    // This uses the same concatenation as the half-price block.
                    // cityNamesForAnalytics must have an entry at Global.cityID, or the lookup
                    // throws before the event is sent.
                    Global.upgradeName = string.Empty + cityNamesForAnalytics[Global.cityID];
                    Global.itemCurrentUpgradeLevel = 0;
                    // The sink name is built the same way as in the half-price block, so it does
                    // not record whether a discount applied.
                    Global.currencySunkNameForSwrve = "location_unlock." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID);
                    // The event goes out before any topic changes on this path, as it does in the
                    // half-price block.
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
                    // Here topic_last_level_stuck is dropped before the location topics are
                    // switched. The half-price block drops it after them.
                    TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("topic_last_level_stuck");
                    // Exactly one location topic stays subscribed: the one numbered cityID + 1.
                    // For example, cityID 3 subscribes to location_unlocked_4_baker and
                    // unsubscribes the other fourteen. A cityID of 0, or above 14, matches no
                    // case, so no location topic changes. topic_last_level_stuck is still dropped
                    // in that case.
                    switch (Global.cityID) {
                        // Case 1 subscribes to topic 2, location_unlocked_2_pizza, and
                        // unsubscribes topics 1 and 3 through 15.
                        case 1:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 2 keeps only location_unlocked_3_texmex. Each case body makes one
                        // SubscribeToTopic call and fourteen UnsubscribeToTopic calls.
                        case 2:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        case 3:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 4 keeps location_unlocked_5_sandwich and drops the other fourteen
                        // location topics.
                        case 4:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 5 keeps location_unlocked_6_oriental. The subscribed topic number
                        // is always the case value plus one.
                        case 5:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 6 leaves the same topic state as the half-price block: only
                        // location_unlocked_7_bbq is subscribed.
                        case 6:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 7 keeps location_unlocked_8_breakfast and drops the rest.
                        case 7:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 8 keeps location_unlocked_9_waffle and drops the rest.
                        case 8:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        case 9:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 10 keeps location_unlocked_11_bubbletea and drops the rest.
                        case 10:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 11 keeps location_unlocked_12_fishnchips and drops the rest.
                        case 11:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 12 keeps location_unlocked_13_bratwurst and drops the rest.
                        case 12:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 13 keeps location_unlocked_14_tapas and drops the rest.
                        case 13:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                            break;
                        // Case 14 is the highest ID handled. It keeps location_unlocked_15_space,
                        // the last location topic, and there is no case for 15 or above.
                        case 14:
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                            TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                            TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_15_space");
                            break;
                    }
                }
                // These run after the spend totals above have been increased.
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
                // Both the object and its parent are toggled. In Unity a child is only visible
                // when every parent is active, so activating the child alone would not show it.
                cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(false);
                // The not-unlocked popup is turned off after its parent, so both levels end
                // inactive before the map is shown.
                cityNotUnlockedPopUp.SetActive(false);
                // The map canvas parent is enabled before the canvas itself, so the map can become
                // visible along with the newly unlocked item.
                CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
                CityMapScreenCanvas.SetActive(true);
                // The locked-city popup reached through cityUnlockInfoObjects is closed the same
                // way, parent first, then the popup.
                cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(false);
                cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
                // The map canvas pair is activated a second time here. This leaves the same state
                // as the first pair above.
                CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
                CityMapScreenCanvas.SetActive(true);
                // This runs after the deduction, so the displayed balances already reflect the
                // payment.
                MainMenuState.instance.UpdateTreasury();
                // The save comes after every state change above: the unlock flag, the challenge
                // selection and the balances.
                Global.SaveCityDetails();
                // The all-levels-complete flag is consumed here, so the onboarding check happens
                // at most once per time the flag is set.
                if (Global.allLevelComplete) {
                    // The flag is reset before the PL test, so it is false whichever branch runs
                    // below. A later unlock with no new completion goes straight to the stat
                    // screen.
                    Global.allLevelComplete = false;
                    // The stat screen and challenge refresh are shown only when the player's level
                    // reaches the casino unlock level and that onboarding is done. Otherwise the
                    // onboarding is shown, and neither SetStatScreen nor
                    // GetCityIDForEnableChallenge runs on this tap.
                    if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone) {
                        // SetStatScreen receives the city just bought, so the stat screen opens
                        // for it.
                        SetStatScreen(Global.cityID);
                        // GetCityIDForEnableChallenge runs after the challenge fields set earlier
                        // in this method and after the save.
                        GetCityIDForEnableChallenge();
                    }
                    else {
                        // This runs instead of the stat screen when PL is below
                        // unlockCasinoExperienceLevel or the onboarding flag is false. For
                        // example, a PL of 9 against a required 10 lands here.
                        ShowCruiseRoyaleOnBoarding();
                    }
                }
                else {
                    // When the all-levels-complete flag is clear, the stat screen and challenge
                    // refresh always follow a successful unlock.
                    SetStatScreen(Global.cityID);
                    // The call order matches the flagged branch: stat screen first, then the
                    // challenge lookup.
                    GetCityIDForEnableChallenge();
                }
            }
            else {
                // Example with a listed cost of 3000 and 40, halved to 1500 and 20. A TC of 2000
                // with a TG of 10 gives the gem message. A TC of 1000 gives the coin message
                // whatever TG is.
                string value;
                // The gem message appears only when coins are enough and gems are short. Any case
                // with too few coins, including both currencies short, shows the coin message with
                // storeID 0. These tests use the halved amounts.
                if (GameManager.TC >= Global.unlockCityCoinsRequired[Global.cityID] / 2 && GameManager.TG < Global.unlockCityGemsRequired[Global.cityID] / 2) {
                    // ArabicFixer is applied only when oldLanguageSelected is exactly "Arabic".
                    // The == comparison is case-sensitive.
                    value = ((!(Global.oldLanguageSelected == "Arabic")) ? Localization.Get("notEnoughGems") : ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughGems"), false, false));
                    // storeID records which store section matches the shortfall: 1 alongside the
                    // gem message, 0 alongside the coin message.
                    storeID = 1;
                }
                else {
                    // Localization.Get is called with the key notEnoughCoins. On the Arabic path,
                    // the same localized text goes through ArabicFixer.Fix with both flags false.
                    value = ((!(Global.oldLanguageSelected == "Arabic")) ? Localization.Get("notEnoughCoins") : ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughCoins"), false, false));
                    // storeID is a field of this class, not a local, so it keeps this value after
                    // the method returns.
                    storeID = 0;
                }
                // xForLooping on the main menu instance is set to 0 before the popup is displayed.
                MainMenuState.instance.xForLooping = 0;
                // The popup gets the message chosen above. The other arguments are fixed at true,
                // true and 0 on both shortfall paths.
                MainMenuState.instance.DisplayTextPopUp(true, value, true, 0);
                // The store OK button is activated after the popup is shown, so it appears with
                // the shortfall message.
                storeOkButton.SetActive(true);
                // On this path no balance, unlock flag, analytics event, topic or save is changed.
                // Only the popup, storeID, xForLooping and the button are touched.
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            }
        }
        else if (GameManager.TC >= Global.unlockCityCoinsRequired[Global.cityID] && GameManager.TG >= Global.unlockCityGemsRequired[Global.cityID]) {
            // Cleared because this unlock is paid from the player's balance.
            CustSupport.isCityUnlockedUsingCustomerSupport = false;
            // The flag is set before the count below, so the new city is included. For example, 3
            // unlocked before the tap gives 4.
            Global.citiesUnlocked[Global.cityID] = true;
            // This is the same recount as in the half-price branch, starting from zero on each
            // tap.
            int totalLocationsOpened = 0;
            // The loop covers the whole citiesUnlocked array, so the array's length bounds the
            // count, not the number of entries in the cost arrays.
            for (int k = 0; k < Global.citiesUnlocked.Length; k++) {
                if (Global.citiesUnlocked[k]) {
                    totalLocationsOpened++;
                }
            }
            // The properties manager and the analytics user property both receive this recount,
            // the analytics one as text on the next line.
            TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalLocationsOpened(totalLocationsOpened);
            AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_locations_bought, totalLocationsOpened.ToString());
            // This must be set before the eligibility loop below, which compares each entry
            // against it.
            Global.LatestUnlockedCityID = Global.cityID;
            // Challenge selection runs only while ChallengeFirstTime is set and no seasonal event
            // is running or conflicting with challenges.
            if (Global.ChallengeFirstTime && !SeasonalEventManager.isSeasonalEventRunning && !SeasonalEventManager.isConflictsWithChallenge) {
                // The search below runs whenever this block runs, although its result is used only
                // when no challenge city has been set yet.
                bool isEligibleForChallenge = false;
                // This is the same linear search as in the half-price branch. An empty eligible
                // list leaves the flag false.
                for (int l = 0; l < citiesEligibleForChallengeArray.Length; l++) {
                    if (citiesEligibleForChallengeArray[l] == Global.LatestUnlockedCityID) {
                        isEligibleForChallenge = true;
                        break;
                    }
                }
                // -1 means no challenge city is selected yet. Any other value skips both the local
                // pick and the server override below, so the current selection stays.
                if (Global.cityIDForEnableChallenge == -1) {
                    if (isEligibleForChallenge) {
                        // When the city is eligible, it becomes the challenge city and
                        // RoundRobinIndexForChallenge keeps its earlier value.
                        Global.cityIDForEnableChallenge = Global.LatestUnlockedCityID;
                    }
                    else {
                        // When the new city is not eligible, the round-robin restarts at index 0
                        // and the first eligible city is chosen. This needs at least one entry in
                        // citiesEligibleForChallengeArray.
                        Global.RoundRobinIndexForChallenge = 0;
                        // Index 0 is read right after it is written. With an eligible list of {2,
                        // 5, 9}, the challenge city becomes 2.
                        Global.cityIDForEnableChallenge = citiesEligibleForChallengeArray[Global.RoundRobinIndexForChallenge];
                    }
                    // The server's choice overrides the local pick, but only when it is not -1,
                    // its challenge is not completed, and that city is unlocked. Checking -1 first
                    // keeps the array lookups in range for that value. The flag for the city just
                    // bought is already true at this point.
                    if (Global.cityIDForEnableChallengeOnServer != -1 && !Global.isChallangeCompleted[Global.cityIDForEnableChallengeOnServer] && Global.citiesUnlocked[Global.cityIDForEnableChallengeOnServer]) {
                        // Example: with a server value of 4, isChallangeCompleted[4] false and
                        // citiesUnlocked[4] true, city 4 replaces the local pick.
                        Global.cityIDForEnableChallenge = Global.cityIDForEnableChallengeOnServer;
                        // The previous-challenge field is written only in this override, set to
                        // the server's city.
                        Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
                    }
                }
            }
            // These refreshes run after the unlock flag is set, so they see the city as open.
            CheckCities();
            // CheckCities and both A/B checks run after the challenge fields are settled and
            // before any amount is taken from TC or TG.
            CheckRamenStreetAbTest();
            CheckTacoStreetAbTest();
            // The flag was set to true just above, so these two lines always hide the locked item
            // and show the unlocked one.
            cities[Global.cityID].itemLocked.SetActive(!Global.citiesUnlocked[Global.cityID]);
            // Only the entry at Global.cityID in cities is toggled here. Its locked item ends
            // hidden and its unlocked item shown.
            cities[Global.cityID].itemUnlocked.SetActive(Global.citiesUnlocked[Global.cityID]);
            // The half-or-full choice is tested again here with the same three conditions as the
            // top of the method. That test's failure is what routed control into this branch.
            if (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew) && Global.cityID == 6 && !Global.IsLocationDiscountTimerExpiredNew) {
                // Half of each listed cost is subtracted, using the same halved expressions as the
                // half-price branch.
                GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID] / 2;
                GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID] / 2;
                // XP is granted right after the deduction, as on every success path.
                PlayerExperience.IncreaseXPForSourceAndSync();
                // The spend totals grow by the halves just subtracted, not by the listed costs.
                Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID] / 2;
                Global.totalCoinsSpent += Global.unlockCityCoinsRequired[Global.cityID] / 2;
                // The sink type is the same text as on every other success path.
                Global.sinkType = "Location Unlock";
                // The gem half as text, paired with pcSunkDouble two lines down.
                Global.pcSunk = (Global.unlockCityGemsRequired[Global.cityID] / 2).ToString();
                Global.gcSunk = (Global.unlockCityCoinsRequired[Global.cityID] / 2).ToString();
                Global.gcSunkDouble = Global.unlockCityCoinsRequired[Global.cityID] / 2;
                Global.pcSunkDouble = Global.unlockCityGemsRequired[Global.cityID] / 2;
                // This uses the same concatenation as the other paths. The index must be in range
                // for cityNamesForAnalytics.
                Global.upgradeName = string.Empty + cityNamesForAnalytics[Global.cityID];
                Global.itemCurrentUpgradeLevel = 0;
                // The sink name does not record that a discount applied. Only the halved amounts
                // show it.
                Global.currencySunkNameForSwrve = "location_unlock." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID);
                // The event is sent after the halved amounts are written to all four sink fields.
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
                // City 6 maps to topic number 7, the same as case 6 of the full-price switch. Only
                // location_unlocked_7_bbq is left subscribed.
                TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_7_bbq");
                // Here the subscribe call comes first and the fourteen other location topics are
                // dropped after it. The end state is the same as the half-price block near the
                // top.
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                // topic_last_level_stuck is dropped last in this block.
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("topic_last_level_stuck");
            }
            else {
                // The check at the else-if tested these same full amounts, so neither balance can
                // go below zero.
                GameManager.TC -= Global.unlockCityCoinsRequired[Global.cityID];
                // Worked example: with 3000 and 40 listed and TC and TG at 3200 and 50, they end
                // at 200 and 10.
                GameManager.TG -= Global.unlockCityGemsRequired[Global.cityID];
                // XP is granted once per unlock, after the deduction.
                PlayerExperience.IncreaseXPForSourceAndSync();
                // Lifetime totals grow by the full listed amounts. For a gem cost of 40,
                // totalGemsSpent rises by 40.
                Global.totalGemsSpent += Global.unlockCityGemsRequired[Global.cityID];
                Global.totalCoinsSpent += Global.unlockCityCoinsRequired[Global.cityID];
                // All sink fields are assigned just before the currency_sunk event is sent. If
                // that event reads these globals, the send has to stay after them.
                Global.sinkType = "Location Unlock";
                // pcSunk and pcSunkDouble carry the gem amount, and gcSunk and gcSunkDouble carry
                // the coin amount. Each pair is set as a string and as a number.
                Global.pcSunk = Global.unlockCityGemsRequired[Global.cityID].ToString();
                Global.gcSunk = Global.unlockCityCoinsRequired[Global.cityID].ToString();
                // The numeric copies match the string fields exactly, since all four come from the
                // same two array entries.
                Global.gcSunkDouble = Global.unlockCityCoinsRequired[Global.cityID];
                Global.pcSunkDouble = Global.unlockCityGemsRequired[Global.cityID];
                // This uses the same concatenation as the other paths. cityNamesForAnalytics needs
                // an entry at Global.cityID.
                Global.upgradeName = string.Empty + cityNamesForAnalytics[Global.cityID];
                Global.itemCurrentUpgradeLevel = 0;
                // The city name in the sink name comes from the analytics manager lookup, while
                // upgradeName comes from cityNamesForAnalytics, so the two names have separate
                // sources.
                Global.currencySunkNameForSwrve = "location_unlock." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID);
                // One currency_sunk event is sent per unlock on this path, before the topic
                // changes.
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
                // It is dropped before the switch, so it is removed even when Global.cityID
                // matches no case.
                TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("topic_last_level_stuck");
                // Exactly one location topic stays subscribed: the one numbered cityID + 1. For
                // example, cityID 9 subscribes to location_unlocked_10_icecream and unsubscribes
                // every other location topic. A cityID of 0, or above 14, matches no case and
                // leaves the location topics as they were.
                switch (Global.cityID) {
                    // Case 1 subscribes to location_unlocked_2_pizza and unsubscribes topics 1 and
                    // 3 through 15.
                    case 1:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 2 keeps only location_unlocked_3_texmex. Each case makes one subscribe
                    // call and fourteen unsubscribe calls.
                    case 2:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 3 keeps only location_unlocked_4_baker.
                    case 3:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 4 keeps only location_unlocked_5_sandwich.
                    case 4:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 5 keeps only location_unlocked_6_oriental.
                    case 5:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 6 gives the same topic state as the half-price blocks: only
                    // location_unlocked_7_bbq.
                    case 6:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 7 keeps only location_unlocked_8_breakfast.
                    case 7:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 8 keeps only location_unlocked_9_waffle.
                    case 8:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    case 9:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 10 keeps only location_unlocked_11_bubbletea.
                    case 10:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 11 keeps only location_unlocked_12_fishnchips.
                    case 11:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 12 keeps only location_unlocked_13_bratwurst.
                    case 12:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 13 keeps only location_unlocked_14_tapas.
                    case 13:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_15_space");
                        break;
                    // Case 14 is the last case and keeps location_unlocked_15_space. An ID of 15
                    // or more falls through with no topic change.
                    case 14:
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_1_pasta");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_2_pizza");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_3_texmex");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_4_baker");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_5_sandwich");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_6_oriental");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_7_bbq");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_8_breakfast");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_9_waffle");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_10_icecream");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_11_bubbletea");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_12_fishnchips");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_13_bratwurst");
                        TopicsAndProperties.TopicsManager.GetInstance().UnsubscribeToTopic("location_unlocked_14_tapas");
                        TopicsAndProperties.TopicsManager.GetInstance().SubscribeToTopic("location_unlocked_15_space");
                        break;
                }
            }
            // The achievement checks run after the topic changes and before the popups close, in
            // the same order as on the half-price path.
            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
            // Spend2000diamonds is checked second, by its ID alone.
            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
            // Both the object and its parent are toggled. In Unity a child is only visible when
            // every parent is active, so activating the child alone would not show it.
            cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(false);
            cityNotUnlockedPopUp.SetActive(false);
            // The map canvas parent is enabled before the canvas itself.
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
            // The locked popup reached through cityUnlockInfoObjects is closed with its parent.
            cityUnlockInfoObjects.cityLockedPopUp.transform.parent.gameObject.SetActive(false);
            cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
            // This is the second activation of the map canvas pair. It leaves the same end state
            // as the first.
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
            // This runs after the deduction, so the displayed balances already reflect the
            // payment.
            MainMenuState.instance.UpdateTreasury();
            // The save runs after the treasury refresh and before any stat screen or onboarding
            // opens. It therefore stores the unlock flag, the challenge fields and the reduced
            // balances.
            Global.SaveCityDetails();
            // The all-levels-complete flag decides whether the PL and onboarding test runs at all.
            if (Global.allLevelComplete) {
                // The flag is cleared before the test, so a later unlock with no new completion
                // goes straight to the stat screen.
                Global.allLevelComplete = false;
                // The stat screen and challenge refresh are shown only when the player's level
                // reaches the casino unlock level and that onboarding is done. Otherwise the
                // onboarding is shown and both calls are skipped.
                if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone) {
                    // The stat screen opens for the city just bought.
                    SetStatScreen(Global.cityID);
                    // The challenge lookup runs after the stat screen is set, as in every branch
                    // that calls it.
                    GetCityIDForEnableChallenge();
                }
                else {
                    // The onboarding replaces the stat screen on this tap. A PL of 12 against a
                    // required 10 still lands here if isCruiseRoyaleOnBoardingDone is false.
                    ShowCruiseRoyaleOnBoarding();
                }
            }
            else {
                // This is the usual finish when the all-levels-complete flag is clear.
                SetStatScreen(Global.cityID);
                // The challenge lookup comes after the stat screen, in the same order as the
                // flagged branch.
                GetCityIDForEnableChallenge();
            }
        }
        else {
            // This holds the localized shortfall message chosen below, which is then passed to the
            // popup.
            string value2;
            // The gem message appears only when coins are enough and gems are short. Any case with
            // too few coins, including both currencies short, shows the coin message with storeID
            // 0.
            if (GameManager.TC >= Global.unlockCityCoinsRequired[Global.cityID] && GameManager.TG < Global.unlockCityGemsRequired[Global.cityID]) {
                // ArabicFixer is applied only when oldLanguageSelected is exactly "Arabic". The ==
                // comparison is case-sensitive.
                value2 = ((!(Global.oldLanguageSelected == "Arabic")) ? Localization.Get("notEnoughGems") : ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughGems"), false, false));
                // Example: a TC of 5000 and a TG of 10 against a listed cost of 3000 and 40 select
                // this branch and storeID 1.
                storeID = 1;
            }
            else {
                // Example: a TC of 1000 with a TG of 100, or a TC of 1000 with a TG of 10, against
                // a cost of 3000 and 40, both take this branch.
                value2 = ((!(Global.oldLanguageSelected == "Arabic")) ? Localization.Get("notEnoughCoins") : ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughCoins"), false, false));
                // storeID is a class field, so it keeps this value after the method returns.
                storeID = 0;
            }
            // xForLooping is set to 0 before the popup is displayed, as on the half-price
            // shortfall path.
            MainMenuState.instance.xForLooping = 0;
            // The popup receives the chosen message with the same fixed arguments, true, true and
            // 0, as the other shortfall path.
            MainMenuState.instance.DisplayTextPopUp(true, value2, true, 0);
            // The store OK button is shown after the popup, alongside the shortfall message.
            storeOkButton.SetActive(true);
            // The disabled-tap sound ends the failed attempt. No balance, unlock flag, topic,
            // analytics event or save is changed on this path.
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        }
    }
}
