using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
#if AWS
using Amazon.MobileAnalytics.MobileAnalyticsManager;
#endif
using System;
using UnityEngine.UI;
using SimpleJSON;
using Tapjoy;
using Playblazer;

public partial class InAppPurchaseScript : MonoBehaviour
{
    public void UpdateCoinsAndGoldAfterAnim(PackRequested requestID)
    {
        {
            int payerType = 0;
            if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                payerType = 1;
            }

            int currentOfferDay = ChristmasOffer.instance.GetOfferDay();

            int currentChineseOfferDay = ChineseNewYearEvent.instance.GetOfferDay();
            switch (requestID)
            {
                case PackRequested.christmasOffer_coinpack2:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].gems;
                    GameManager.TC += purchaseValueForCoinPack[1].coins;
                    GameManager.TG += purchaseValueForCoinPack[1].gems;
                    if (currentOfferDay >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.christmasOffer_coinpack2.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
                            Global.offerID = "nonpayer_3usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForCoinPack[1].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[1].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_coinPack2:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].gems;
                    GameManager.TC += purchaseValueForCoinPack[1].coins;
                    GameManager.TG += purchaseValueForCoinPack[1].gems;
                    if (currentChineseOfferDay >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.chineseOffer_coinPack2.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
                            Global.offerID = "nonpayer_3usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForCoinPack[1].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[1].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_coinpack3:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[2].gems;
                    GameManager.TC += purchaseValueForCoinPack[2].coins;
                    GameManager.TG += purchaseValueForCoinPack[2].gems;
                    if (typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (currentOfferDay >= 17)
                        {
                            if (PackRequested.christmasOffer_coinpack3.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPackInStoreOnly[2]))
                            {
                                ChristmasOffer.OfferBuyCounterDuringChristmas++;
                                int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].storeOnlyOfferPercent[2];
                                Global.offerID = "payer_5usd_double_payout_offer";
                                int bonusCoins = (purchaseValueForCoinPack[2].coins * storeOfferPercent / 100);
                                int bonusGems = (purchaseValueForCoinPack[2].gems * storeOfferPercent / 100);
                                GameManager.TC += bonusCoins;
                                GameManager.TG += bonusGems;
                                Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                                Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                                if (isTransactionPending)
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                                }
                                else
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                                }
                            }
                        }
                        else
                        {
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else if (currentOfferDay != -1)
                    {
                        if (PackRequested.christmasOffer_coinpack3.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPack[0]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPercent[0];
                            Global.offerID = "nonpayer_5usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForCoinPack[2].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[2].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_coinPack3:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[2].gems;
                    GameManager.TC += purchaseValueForCoinPack[2].coins;
                    GameManager.TG += purchaseValueForCoinPack[2].gems;
                    if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (currentChineseOfferDay != -1)
                        {
                            if (PackRequested.chineseOffer_coinPack3.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
                            {
                                ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                                int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPercent[0];
                                Global.offerID = "nonpayer_5usd_double_payout_offer";
                                int bonusCoins = (purchaseValueForCoinPack[2].coins * storeOfferPercent / 100);
                                int bonusGems = (purchaseValueForCoinPack[2].gems * storeOfferPercent / 100);
                                GameManager.TC += bonusCoins;
                                GameManager.TG += bonusGems;
                                Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                                Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                                if (isTransactionPending)
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                                }
                                else
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                                }
                            }
                        }
                        else
                        {
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                            }
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_coinpack4:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].gems;
                    GameManager.TC += purchaseValueForCoinPack[3].coins;
                    GameManager.TG += purchaseValueForCoinPack[3].gems;
                    if (currentOfferDay >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.christmasOffer_coinpack4.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
                            Global.offerID = "payer_10usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForCoinPack[3].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[3].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_coinPack4:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].gems;
                    GameManager.TC += purchaseValueForCoinPack[3].coins;
                    GameManager.TG += purchaseValueForCoinPack[3].gems;
                    if (currentChineseOfferDay >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.chineseOffer_coinPack4.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[2]))
                        {
                            ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].storeOnlyOfferPercent[2];
                            Global.offerID = "payer_10usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForCoinPack[3].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[3].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_coinpack5:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].gems;
                    GameManager.TC += purchaseValueForCoinPack[4].coins;
                    GameManager.TG += purchaseValueForCoinPack[4].gems;
                    if (currentOfferDay != -1 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.christmasOffer_coinpack5.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPack[0]))
                        {
                            SetOfferIDForThanksgivingAnalytics();
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPercent[0];
                            int bonusCoins = (purchaseValueForCoinPack[4].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[4].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_coinPack5:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].gems;
                    GameManager.TC += purchaseValueForCoinPack[4].coins;
                    GameManager.TG += purchaseValueForCoinPack[4].gems;
                    if (currentChineseOfferDay != -1)
                    {
                        if (PackRequested.chineseOffer_coinPack5.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPack[0]))
                        {
                            SetOfferIDForThanksgivingAnalytics();
                            ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPercent[0];
                            int bonusCoins = (purchaseValueForCoinPack[4].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[4].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_coinPack6:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[6].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[6].gems;
                    GameManager.TC += purchaseValueForCoinPack[6].coins;
                    GameManager.TG += purchaseValueForCoinPack[6].gems;
                    if (currentChineseOfferDay != -1 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.chineseOffer_coinPack6.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[0]))
                        {
                            SetOfferIDForThanksgivingAnalytics();
                            ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].storeOnlyOfferPercent[0];
                            int bonusCoins = (purchaseValueForCoinPack[6].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForCoinPack[6].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusCoins + " " + Localization.Get("coins"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_gempack2:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[1].gems;
                    GameManager.TC += purchaseValueForGemPack[1].coins;
                    GameManager.TG += purchaseValueForGemPack[1].gems;
                    if (currentOfferDay >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.christmasOffer_gempack2.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
                            Global.offerID = "nonpayer_3usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForGemPack[1].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[1].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_gemPack2:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[1].gems;
                    GameManager.TC += purchaseValueForGemPack[1].coins;
                    GameManager.TG += purchaseValueForGemPack[1].gems;
                    if (currentChineseOfferDay >= 3 && typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (PackRequested.chineseOffer_gemPack2.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
                            Global.offerID = "nonpayer_3usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForGemPack[1].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[1].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_gempack3:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[2].gems;
                    GameManager.TC += purchaseValueForGemPack[2].coins;
                    GameManager.TG += purchaseValueForGemPack[2].gems;
                    if (typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (currentOfferDay >= 17)
                        {
                            if (PackRequested.christmasOffer_gempack3.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPackInStoreOnly[3]))
                            {
                                ChristmasOffer.OfferBuyCounterDuringChristmas++;
                                int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].storeOnlyOfferPercent[3];
                                Global.offerID = "payer_5usd_double_payout_offer";
                                int bonusCoins = (purchaseValueForGemPack[2].coins * storeOfferPercent / 100);
                                int bonusGems = (purchaseValueForGemPack[2].gems * storeOfferPercent / 100);
                                GameManager.TC += bonusCoins;
                                GameManager.TG += bonusGems;
                                Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                                Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                                if (isTransactionPending)
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                                }
                                else
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                                }
                            }
                        }
                        else
                        {
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else if (currentOfferDay != -1)
                    {
                        if (PackRequested.christmasOffer_gempack3.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPack[1]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPercent[1];
                            Global.offerID = "nonpayer_5usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForGemPack[2].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[2].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_gemPack3:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[2].gems;
                    GameManager.TC += purchaseValueForGemPack[2].coins;
                    GameManager.TG += purchaseValueForGemPack[2].gems;
                    if (typeOfPayer.Equals(TypeOfPayer.NonPayer))
                    {
                        if (currentChineseOfferDay != -1)
                        {
                            if (PackRequested.chineseOffer_gemPack3.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
                            {
                                ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                                int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPercent[1];
                                Global.offerID = "nonpayer_5usd_double_payout_offer";
                                int bonusCoins = (purchaseValueForGemPack[2].coins * storeOfferPercent / 100);
                                int bonusGems = (purchaseValueForGemPack[2].gems * storeOfferPercent / 100);
                                GameManager.TC += bonusCoins;
                                GameManager.TG += bonusGems;
                                Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                                Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                                if (isTransactionPending)
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                                }
                                else
                                {
                                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                                }
                            }
                        }
                        else
                        {
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_gempack4:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[3].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[3].gems;
                    GameManager.TC += purchaseValueForGemPack[3].coins;
                    GameManager.TG += purchaseValueForGemPack[3].gems;
                    if (currentOfferDay >= 10 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.christmasOffer_gempack4.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
                            Global.offerID = "payer_10usd_double_payout_offer";
                            int bonusCoins = (purchaseValueForGemPack[3].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[3].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.christmasOffer_gempack5:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[4].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[4].gems;
                    GameManager.TC += purchaseValueForGemPack[4].coins;
                    GameManager.TG += purchaseValueForGemPack[4].gems;
                    if (currentOfferDay != -1 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.christmasOffer_gempack5.Equals(ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPack[1]))
                        {
                            SetOfferIDForThanksgivingAnalytics();
                            ChristmasOffer.OfferBuyCounterDuringChristmas++;
                            int storeOfferPercent = ChristmasOffer.instance.offerDay[currentOfferDay].payerType[payerType].offerPercent[1];
                            int bonusCoins = (purchaseValueForGemPack[4].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[4].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_gemPack5:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[4].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[4].gems;
                    GameManager.TC += purchaseValueForGemPack[4].coins;
                    GameManager.TG += purchaseValueForGemPack[4].gems;
                    if (currentChineseOfferDay != -1)
                    {
                        if (PackRequested.chineseOffer_gemPack5.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPack[1]))
                        {
                            SetOfferIDForThanksgivingAnalytics();
                            ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPercent[1];
                            int bonusCoins = (purchaseValueForGemPack[4].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[4].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                        }
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.chineseOffer_gemPack6:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[6].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[6].gems;
                    GameManager.TC += purchaseValueForGemPack[6].coins;
                    GameManager.TG += purchaseValueForGemPack[6].gems;
                    if (currentChineseOfferDay != -1 && typeOfPayer.Equals(TypeOfPayer.NonPayer) == false)
                    {
                        if (PackRequested.chineseOffer_gemPack6.Equals(ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].offerPackInStoreOnly[1]))
                        {
                            SetOfferIDForThanksgivingAnalytics();
                            ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent++;
                            int storeOfferPercent = ChineseNewYearEvent.instance.offerDay[currentChineseOfferDay].payerType[payerType].storeOnlyOfferPercent[1];
                            int bonusCoins = (purchaseValueForGemPack[6].coins * storeOfferPercent / 100);
                            int bonusGems = (purchaseValueForGemPack[6].gems * storeOfferPercent / 100);
                            GameManager.TC += bonusCoins;
                            GameManager.TG += bonusGems;
                            Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + bonusCoins;
                            Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + bonusGems;
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + bonusGems + " " + Localization.Get("gems"));
                            }
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.starter_coin_pack:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].gems;
                    GameManager.TC += purchaseValueForCoinPack[1].coins;
                    GameManager.TG += purchaseValueForCoinPack[1].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.coinpack1:

                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[0].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[0].gems;
                    GameManager.TC += purchaseValueForCoinPack[0].coins;
                    GameManager.TG += purchaseValueForCoinPack[0].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(0)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn)
                    {
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[0].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[0].gems;
                        GameManager.TC += purchaseValueForCoinPack[0].coins;
                        GameManager.TG += purchaseValueForCoinPack[0].gems;
                        Global.offerID = "nonpayer_1usd_double_payout_offer";
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[0].coins + " " + Localization.Get("coins"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[0].coins + " " + Localization.Get("coins"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[0].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.coinpack2:

                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].gems;
                    GameManager.TC += purchaseValueForCoinPack[1].coins;
                    GameManager.TG += purchaseValueForCoinPack[1].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(1)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn)
                    {
                        Global.offerID = "nonpayer_3usd_double_payout_offer";
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[1].gems;
                        GameManager.TC += purchaseValueForCoinPack[1].coins;
                        GameManager.TG += purchaseValueForCoinPack[1].gems;
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[1].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.coinpack3:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[2].gems;
                    GameManager.TC += purchaseValueForCoinPack[2].coins;
                    GameManager.TG += purchaseValueForCoinPack[2].gems;

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[2].coins + " " + Localization.Get("coins"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.coinpack4:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].gems;
                    GameManager.TC += purchaseValueForCoinPack[3].coins;
                    GameManager.TG += purchaseValueForCoinPack[3].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(2)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn)
                    {
                        Global.offerID = "nonpayer_10usd_double_payout_offer";
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[3].gems;
                        GameManager.TC += purchaseValueForCoinPack[3].coins;
                        GameManager.TG += purchaseValueForCoinPack[3].gems;
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[3].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.coinpack5:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].gems;
                    GameManager.TC += purchaseValueForCoinPack[4].coins;
                    GameManager.TG += purchaseValueForCoinPack[4].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(3)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn && ThanksGivingEvent.LimitFor20DollarIAPPurchase > 0)
                    {
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[4].gems;
                        SetOfferIDForThanksgivingAnalytics();
                        GameManager.TC += purchaseValueForCoinPack[4].coins;
                        GameManager.TG += purchaseValueForCoinPack[4].gems;
                        ThanksGivingEvent.LimitFor20DollarIAPPurchase--;
                        if (!Global.Is20DollarIapPurchasedOnce)
                        {
                            Global.Is20DollarIapPurchasedOnce = true;
                        }
                        if (ThanksGivingEvent.LimitFor20DollarIAPPurchase <= 0)
                        {
                            thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
                            thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
                            thanksGivingEvent.thanksGivingOfferButton.SetActive(false);
                            thanksGivingEvent.thanksGivingBG.SetActive(false);
                            for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
                            {
                                iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
                            }
                            for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
                            {
                                iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
                            }
                            thanksGivingEvent.menuHUDCoinOffer.SetActive(false);
                            thanksGivingEvent.menuHUDGemOffer.SetActive(false);

                        }
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[4].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.coinpack6:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[6].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[6].gems;
                    GameManager.TC += purchaseValueForCoinPack[6].coins;
                    GameManager.TG += purchaseValueForCoinPack[6].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()
                      && Global.ActiveOfferID.Equals(4)
                      && Global.IsCyberMondayOfferAutoShownOnce)
                    {
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[6].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[6].gems;
                        GameManager.TC += purchaseValueForCoinPack[6].coins;
                        GameManager.TG += purchaseValueForCoinPack[6].gems;
                        Global.offerID = "cybermonday_100usd_double_payout_offer";
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForCoinPack[6].coins + " " + Localization.Get("coins"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.starter_gem_pack:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[2].gems;
                    GameManager.TC += purchaseValueForGemPack[2].coins;
                    GameManager.TG += purchaseValueForGemPack[2].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.gempack1:

                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[0].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[0].gems;
                    GameManager.TC += purchaseValueForGemPack[0].coins;
                    GameManager.TG += purchaseValueForGemPack[0].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(0)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn)
                    {
                        Global.offerID = "nonpayer_1usd_double_payout_offer";
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[0].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[0].gems;
                        GameManager.TC += purchaseValueForGemPack[0].coins;
                        GameManager.TG += purchaseValueForGemPack[0].gems;
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[0].gems + " " + Localization.Get("gems"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[0].gems + " " + Localization.Get("gems"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[0].gems + " " + Localization.Get("gems"));
                        }
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.gempack2:

                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[1].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[1].gems;
                    GameManager.TC += purchaseValueForGemPack[1].coins;
                    GameManager.TG += purchaseValueForGemPack[1].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(1)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn)
                    {
                        Global.offerID = "nonpayer_3usd_double_payout_offer";
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[1].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[1].gems;
                        GameManager.TC += purchaseValueForGemPack[1].coins;
                        GameManager.TG += purchaseValueForGemPack[1].gems;
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[1].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.gempack3:

                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[2].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[2].gems;
                    GameManager.TC += purchaseValueForGemPack[2].coins;
                    GameManager.TG += purchaseValueForGemPack[2].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[2].gems + " " + Localization.Get("gems"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.gempack4:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[3].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[3].gems;
                    GameManager.TC += purchaseValueForGemPack[3].coins;
                    GameManager.TG += purchaseValueForGemPack[3].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(2)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn)
                    {
                        Global.offerID = "nonpayer_10usd_double_payout_offer";
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[3].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[3].gems;
                        GameManager.TC += purchaseValueForGemPack[3].coins;
                        GameManager.TG += purchaseValueForGemPack[3].gems;
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[3].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.gempack5:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[4].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[4].gems;
                    GameManager.TC += purchaseValueForGemPack[4].coins;
                    GameManager.TG += purchaseValueForGemPack[4].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent()
                      && Global.ActiveOfferID.Equals(3)
                      && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce()
                      && !Global.IsThanksGivingOfferCooldownPeriodOn && ThanksGivingEvent.LimitFor20DollarIAPPurchase > 0)
                    {
                        SetOfferIDForThanksgivingAnalytics();
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[4].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[4].gems;
                        ThanksGivingEvent.LimitFor20DollarIAPPurchase--;
                        if (!Global.Is20DollarIapPurchasedOnce)
                        {
                            Global.Is20DollarIapPurchasedOnce = true;
                        }
                        if (ThanksGivingEvent.LimitFor20DollarIAPPurchase <= 0)
                        {
                            thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
                            thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
                            thanksGivingEvent.thanksGivingOfferButton.SetActive(false);
                            thanksGivingEvent.thanksGivingBG.SetActive(false);
                            for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
                            {
                                iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
                            }
                            for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
                            {
                                iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
                            }
                            thanksGivingEvent.menuHUDCoinOffer.SetActive(false);
                            thanksGivingEvent.menuHUDGemOffer.SetActive(false);

                        }
                        GameManager.TC += purchaseValueForGemPack[4].coins;
                        GameManager.TG += purchaseValueForGemPack[4].gems;
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                        }
                    }
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[4].gems + " " + Localization.Get("gems"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.gempack6:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[6].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[6].gems;
                    GameManager.TC += purchaseValueForGemPack[6].coins;
                    GameManager.TG += purchaseValueForGemPack[6].gems;
                    if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()
                      && Global.ActiveOfferID.Equals(4)
                      && Global.IsCyberMondayOfferAutoShownOnce)
                    {
                        Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[6].coins;
                        Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[6].gems;
                        GameManager.TC += purchaseValueForGemPack[6].coins;
                        GameManager.TG += purchaseValueForGemPack[6].gems;
                        Global.offerID = "cybermonday_100usd_double_payout_offer";
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
                        }
                        else
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
                        }
                    }
                    else
                    {
                        if (isTransactionPending)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + purchaseValueForGemPack[6].gems + " " + Localization.Get("gems"));
                        }
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.combopack1:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].gems;
                    GameManager.TC += purchaseValueForCoinPack[5].coins;
                    GameManager.TG += purchaseValueForCoinPack[5].gems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].gems;
                    GameManager.TC += purchaseValueForCoinPack[5].coins;
                    GameManager.TG += purchaseValueForCoinPack[5].gems;

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[5].coins * 2 + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems * 2 + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[5].coins + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems + " " + Localization.Get("gems"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.easterOffer_comboPack:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].gems;
                    GameManager.TC += purchaseValueForCoinPack[5].coins;
                    GameManager.TG += purchaseValueForCoinPack[5].gems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[5].gems;
                    GameManager.TC += purchaseValueForCoinPack[5].coins;
                    GameManager.TG += purchaseValueForCoinPack[5].gems;
                    GameManager.TC += purchaseValueForCoinPack[5].coins;
                    GameManager.TG += purchaseValueForCoinPack[5].gems;

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[5].coins * 2 + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems * 2 + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[5].coins * 2 + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems * 2 + " " + Localization.Get("gems"));
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.starter_coin_pack1:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[7].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[7].gems;
                    GameManager.TC += purchaseValueForCoinPack[7].coins;
                    GameManager.TG += purchaseValueForCoinPack[7].gems;

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[7].coins / 2 + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[7].coins / 2 + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.starter_gem_pack1:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[7].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[7].gems;
                    GameManager.TC += purchaseValueForGemPack[7].coins;
                    GameManager.TG += purchaseValueForGemPack[7].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForGemPack[7].gems / 2 + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[7].gems / 2 + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.offer_coin_pack1:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[8].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[8].gems;
                    GameManager.TC += purchaseValueForCoinPack[8].coins;
                    GameManager.TG += purchaseValueForCoinPack[8].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[8].coins / 2 + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[8].coins / 2 + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.offer_coin_pack2:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForCoinPack[9].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForCoinPack[9].gems;
                    GameManager.TC += purchaseValueForCoinPack[9].coins;
                    GameManager.TG += purchaseValueForCoinPack[9].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForCoinPack[9].coins / 2 + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[9].coins / 2 + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.offer_gem_pack1:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[8].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[8].gems;
                    GameManager.TC += purchaseValueForGemPack[8].coins;
                    GameManager.TG += purchaseValueForGemPack[8].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForGemPack[8].gems / 2 + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[8].gems / 2 + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.offer_gem_pack2:
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + purchaseValueForGemPack[9].coins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + purchaseValueForGemPack[9].gems;
                    GameManager.TC += purchaseValueForGemPack[9].coins;
                    GameManager.TG += purchaseValueForGemPack[9].gems;
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + purchaseValueForGemPack[9].gems / 2 + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[9].gems / 2 + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.npu_starter_offer:

                    if (Global.IsPeriodicOfferTerminatedEventSent == false)
                    {
                        Global.IsPeriodicOfferTerminatedEventSent = true;
                        Global.IsPeriodicOfferStartedEventSent = false;
                        Global.offerNameForSpecialOffer = "install_starter_pack";
                    }
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                    int Gems_percent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                    int OfferCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent / 100;
                    int OfferGems = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    int RewardedCoins = OfferCoins;
                    int RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount);
                    switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].offerType)
                    {
                        case (int)NonPayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)NonPayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)NonPayerOfferType.CoinsVG:
                        case (int)NonPayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;
                case PackRequested.npu_fortnightly_offer:
                case PackRequested.npu_monthly_offer:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = OfferCoins;
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount);

                    switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].offerType)
                    {
                        case (int)NonPayerOfferType.Coins:
                            if (isTransactionPending)

                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)NonPayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)NonPayerOfferType.CoinsVG:
                        case (int)NonPayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }

                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.pu_monthly_offer1:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = (OfferCoins - SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount);
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount);

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
                    {
                        case (int)PayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)PayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)PayerOfferType.CoinsVG:
                        case (int)PayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.pu_monthly_offer2:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = (OfferCoins - SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount);
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount);

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
                    {
                        case (int)PayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)PayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)PayerOfferType.CoinsVG:
                        case (int)PayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.pu_monthly_offer3:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = (OfferCoins - SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount);
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount);
                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
                    {
                        case (int)PayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)PayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)PayerOfferType.CoinsVG:
                        case (int)PayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.pu_fortnightly_offer1:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = (OfferCoins - SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount);
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount);

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
                    {
                        case (int)PayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)PayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)PayerOfferType.CoinsVG:
                        case (int)PayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.pu_fortnightly_offer2:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = (OfferCoins - SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount);
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount);

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
                    {
                        case (int)PayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)PayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)PayerOfferType.CoinsVG:
                        case (int)PayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.pu_fortnightly_offer3:
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                    Gems_percent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                    OfferCoins = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent / 100;
                    OfferGems = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    RewardedCoins = (OfferCoins - SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount);
                    RewardedGems = (OfferGems - SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount);

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
                    {
                        case (int)PayerOfferType.Coins:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                            }
                            break;
                        case (int)PayerOfferType.Gems:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                        case (int)PayerOfferType.CoinsVG:
                        case (int)PayerOfferType.CoinsUSD:
                            if (isTransactionPending)
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            else
                            {
                                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                            }
                            break;
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.coin_pack2_npu_anniversary_offer:

                    offerPercent = 200;
                    Gems_percent = 100;
                    OfferCoins = 15000 * offerPercent / 100;
                    OfferGems = 0 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = (OfferCoins - 15000);
                    RewardedGems = (OfferGems - 0);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.coin_pack3_npu_anniversary_offer:

                    offerPercent = 200;
                    Gems_percent = 100;
                    OfferCoins = 35000 * offerPercent / 100;
                    OfferGems = 0 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = (OfferCoins - 35000);
                    RewardedGems = (OfferGems - 0);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.coin_pack4_pu_anniversary_offer:

                    offerPercent = 200;
                    Gems_percent = 100;
                    OfferCoins = 100000 * offerPercent / 100;
                    OfferGems = 0 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = (OfferCoins - 100000);
                    RewardedGems = (OfferGems - 0);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.coin_pack6_pu_anniversary_offer:

                    offerPercent = 300;
                    Gems_percent = 100;
                    OfferCoins = 1000000 * offerPercent / 100;
                    OfferGems = 0 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = (OfferCoins - 1000000);
                    RewardedGems = (OfferGems - 0);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.gem_pack3_npu_anniversary_offer:

                    offerPercent = 100;
                    Gems_percent = 200;
                    OfferCoins = 0 * offerPercent / 100;
                    OfferGems = 60 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = (OfferCoins);
                    RewardedGems = (OfferGems - 60);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.gem_pack4_pu_anniversary_offer:

                    offerPercent = 100;
                    Gems_percent = 200;
                    OfferCoins = 0 * offerPercent / 100;
                    OfferGems = 300 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = 0;
                    RewardedGems = (OfferGems - 300);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.gem_pack5_npu_anniversary_offer:

                    offerPercent = 100;
                    Gems_percent = 200;
                    OfferCoins = 0 * offerPercent / 100;
                    OfferGems = 125 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = 0;
                    RewardedGems = (OfferGems - 125);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.gem_pack6_pu_anniversary_offer:

                    offerPercent = 100;
                    Gems_percent = 300;
                    OfferCoins = 0 * offerPercent / 100;
                    OfferGems = 5000 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = 0;
                    RewardedGems = (OfferGems - 5000);

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.combo_pack_pu_anniversary_offer:

                    offerPercent = 300;
                    Gems_percent = 300;

                    OfferCoins = 100000 * offerPercent / 100;
                    OfferGems = 750 * Gems_percent / 100;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;
                    OfferBuyCount++;
                    PBManager.instance.SaveOfferCountData();
                    RewardedCoins = (OfferCoins - 100000);
                    RewardedGems = (OfferGems - 750);
                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + RewardedCoins + " " + Localization.Get("coins") + " & " + RewardedGems + " " + Localization.Get("gems"));
                    }
                    PlayerExperience.IncreaseXPForSourceAndSync();

                    break;

                case PackRequested.combo_pack_cms_5:
                    GameManager.TC += MiniStoreScript.coinsOne;
                    GameManager.TG += MiniStoreScript.gemsOne;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + MiniStoreScript.coinsOne;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + MiniStoreScript.gemsOne;
                    MiniStoreScript.instance.ProcessComplete();
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.combo_pack_cms_10:
                    GameManager.TC += MiniStoreScript.coinsTwo;
                    GameManager.TG += MiniStoreScript.gemsTwo;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + MiniStoreScript.coinsTwo;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + MiniStoreScript.gemsTwo;
                    MiniStoreScript.instance.ProcessComplete();
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;

                case PackRequested.cascade:

                    offerPercent = int.Parse(purchasedElement.offerCoinMultipier);
                    Gems_percent = int.Parse(purchasedElement.offerGemMultipier);
                    OfferCoins = int.Parse(purchasedElement.coinRewarded) * offerPercent;
                    OfferGems = int.Parse(purchasedElement.gemRewarded) * Gems_percent;
                    presentCascadeSKU = purchasedElement.skuName;
                    presentCascadeCoins = OfferCoins;
                    presentCascadeGems = OfferGems;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;

                    List<IAPElementData> elementList = IAPMenuUIElements.elementDataList.list;
                    for (int i = 0; i < elementList.Count; i++)
                    {
                        if (elementList[i].id == purchasedElement.id)
                        {
                            int MaxCount = int.Parse(elementList[i].maxCount);

                            MaxCount--;

                            Global.TotalOffersRemaining = MaxCount;
                            Global.CurrentOfferID = elementList[i].id;
                            IAPMenuUIElements.elementDataList.list[i].maxCount = MaxCount.ToString();
                            PBManager.instance.SaveOfferData();
                        }
                    }
                    RewardedCoins = (OfferCoins - int.Parse(purchasedElement.coinRewarded));
                    RewardedGems = (OfferGems - int.Parse(purchasedElement.gemRewarded));

                    string rewardCoins = string.Empty;
                    string rewardGems = string.Empty;
                    string andTextRewards = string.Empty;
                    if (RewardedCoins > 0 && RewardedGems > 0)
                    {
                        rewardCoins = RewardedCoins.ToString() + " " + Localization.Get("coins");
                        rewardGems = RewardedGems.ToString() + " " + Localization.Get("gems");
                        andTextRewards = "&";
                    }
                    else if (RewardedCoins > 0)
                    {
                        rewardCoins = RewardedCoins.ToString() + " " + Localization.Get("coins");
                    }
                    else if (RewardedGems > 0)
                    {
                        rewardGems = RewardedGems.ToString() + " " + Localization.Get("gems");
                    }

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + rewardCoins + andTextRewards + rewardGems);
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + rewardCoins + andTextRewards + rewardGems);
                    }
                    purchasedElement = null;
                    iAPMenuUIElements.prevFinalList = new List<JSONNode>();
                    iAPMenuUIElements.CheckCascadeData(JSON.Parse(ServerIAPHandler.serverControlJSONData), ServerIAPHandler.AssetBundleSprites, true);
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;
                case PackRequested.starter_v3_coin_pack3:
                case PackRequested.starter_v3_coin_pack2:
                case PackRequested.starter_v3_coin_pack1:
                case PackRequested.starter_v3_gem_pack5:
                case PackRequested.starter_v3_gem_pack3:
                case PackRequested.starter_v3_gem_pack2:
                case PackRequested.starter_v3_combo_pack_20:
                case PackRequested.starter_v3_combo_pack_10:
                case PackRequested.starter_v3_combo_pack_5:
                case PackRequested.starter_v3_combo_pack_100:
                    List<PersistentStarterPack.PersistentPackCycleData> listOfStarterPack = PersistentStarterPackSystem.instance.GetCycleDataBySku(packRequested.ToString());
                    PersistentStarterPack.PersistentPackCycleData cData = null;
                    listOfStarterPack.ForEach(obj =>
                    {
                        if (obj.skuName.Equals(packRequested.ToString()))
                        {
                            cData = obj;
                        }
                    });
                    offerPercent = int.Parse(cData.offerCoinMultipier);
                    Gems_percent = int.Parse(cData.offerGemMultipier);
                    OfferCoins = int.Parse(cData.coinDisplay);
                    OfferGems = int.Parse(cData.gemDisplay);
                    presentCascadeSKU = purchasedElement.skuName;
                    presentCascadeCoins = OfferCoins;
                    presentCascadeGems = OfferGems;
                    GameManager.TC += OfferCoins;
                    GameManager.TG += OfferGems;
                    Global.totalCoinsEarnedThroughoutTheGame = Global.totalCoinsEarnedThroughoutTheGame + OfferCoins;
                    Global.totalGemsEarnedThroughoutTheGame = Global.totalGemsEarnedThroughoutTheGame + OfferGems;

                    List<OfferStackElement> elementList1 = PersistentStarterPackSystem.instance.offerStackElementData;
                    for (int i = 0; i < elementList1.Count; i++)
                    {
                        if (elementList1[i].id == purchasedElement.id)
                        {
                            Debug.LogError(purchasedElement.id);
                            Global.CurrentOfferID = elementList1[i].id;
                        }
                    }
                    RewardedCoins = (OfferCoins - int.Parse(cData.coinRewarded));
                    RewardedGems = (OfferGems - int.Parse(cData.gemRewarded));

                    string rewardCoins1 = string.Empty;
                    string rewardGems1 = string.Empty;
                    string andTextRewards1 = string.Empty;
                    if (RewardedCoins > 0 && RewardedGems > 0)
                    {
                        rewardCoins1 = RewardedCoins.ToString() + " " + Localization.Get("coins");
                        rewardGems1 = RewardedGems.ToString() + " " + Localization.Get("gems");
                        andTextRewards1 = "&";
                    }
                    else if (RewardedCoins > 0)
                    {
                        rewardCoins1 = RewardedCoins.ToString() + " " + Localization.Get("coins");
                    }
                    else if (RewardedGems > 0)
                    {
                        rewardGems1 = RewardedGems.ToString() + " " + Localization.Get("gems");
                    }

                    if (isTransactionPending)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("purchaseRestored"), Localization.Get("purchaseRestoredDesc") + " " + rewardCoins1 + andTextRewards1 + rewardGems1);
                    }
                    else
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + rewardCoins1 + andTextRewards1 + rewardGems1);
                    }
                    purchasedElement = null;
                    iAPMenuUIElements.prevFinalList = new List<JSONNode>();
                    iAPMenuUIElements.CheckCascadeData(JSON.Parse(ServerIAPHandler.serverControlJSONData), ServerIAPHandler.AssetBundleSprites, true);
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    PersistentStarterPackSystem.IsPurchasedPersistentStarterPack = true;
                    PersistentStarterPackSystem.instance.DisableOffer();
                    PlayerExperience.IncreaseXPForSourceAndSync();
                    break;
            }
        }

        iAPMenuUIElements.SetGrid();
        iAPMenuUIElements.ReArrangeIAPStack((int)SwrveManager.GetInstance().iAP_Type);
        if (typeOfPayer.Equals(TypeOfPayer.NonPayer) && thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
        {

            Global.IsThanksGivingOfferConvertedPayer = true;
            Global.IsThanksGivingOfferCooldownPeriodOn = true;
            Global.ThanksGivingOfferCoolDownStartTime = SessionHandler.instance.currentTimeFromServer.ToString();
            if (thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
            {
                thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
                thanksGivingEvent.thanksGivingBG.SetActive(false);
            }
            thanksGivingEvent.SetThanksGivingOfferButton();
        }
        else if (typeOfPayer.Equals(TypeOfPayer.NonPayer) && thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()
          && Global.IsCyberMondayOfferAutoShownOnce)
        {
            Global.IsThanksGivingOfferConvertedPayer = true;
            thanksGivingEvent.SetCyberMondayOfferButton();
        }

        TypeOfPayer tempPayer = typeOfPayer;
        SetTypeOfPayer();
        isTransactionPending = false;
        MainMenuState.instance.UpdateTreasury();
        isInApp = false;
        packRequested = PackRequested.Default;
        isGoldHUDAnim = false;
        isCoinHUDAnim = false;

        StoreMenuState.instance.SetChristmasOfferLabel();

    }
}
