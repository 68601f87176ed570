using System.Collections.Generic;
using UnityEngine;
using System;
using Playblazer;
using UnityEngine.Purchasing;

// class Name: Global
// contains all the variables,enum and functions common to the game 
public partial class Global : MonoBehaviour
{

    public static bool isFbInviteDoneFirstTime
    {
        // This defaults to true, so it reads true until something stores false.
        get { return PlayerPrefsX.GetBool("isFbInviteDoneFirstTime", true); }
        set { PlayerPrefsX.SetBool("isFbInviteDoneFirstTime", value); }
    }

    #region For Telemetry 
    /// <summary>
    /// Telemetry: Stores the NetworkType ("nonetwork"/"wifi"/"mobiledata")
    /// </summary>
    public static string NetworkType {

        get
        {
            // ReachableViaLocalAreaNetwork covers any local connection and is always reported as
            // "wifi". NotReachable and any other state fall to "nonetwork".
            switch (Application.internetReachability)
            {
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    return "wifi";
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    return "mobiledata";
                default:
                    return "nonetwork";
            }
        }
        set
        {
            // The value is derived from the current reachability, so there is nothing to store.
        }
    }

    /// <summary>
    /// True on first() time game is launched
    /// </summary>
    public static bool IsFirstLaunch
    {
        // This reads true on a fresh install and stays true until a caller explicitly stores
        // false. Nothing in this getter clears it.
        get { return PlayerPrefsX.GetBool("IsFirstLaunch", true); }
        set { PlayerPrefsX.SetBool("IsFirstLaunch", value);
        }
    }


    public static string FirstLaunchDate
    {
        // Until a value has been saved, this returns the current server time as a string, so
        // repeated reads before the first set give different results. It also needs
        // SessionHandler.instance to exist at the moment of reading.
        get { return PlayerPrefs.GetString("FirstLaunchDate",SessionHandler.instance.CurrentTimeFromServer.ToString()); }
        set 
        { 
            PlayerPrefs.SetString("FirstLaunchDate", value);
            // Each assignment also triggers PBManager.instance.SavePropertiesData(true). Set it
            // once, not in a loop, and only after PBManager.instance is available.
            PBManager.instance.SavePropertiesData(true); 
        }
    }
    #endregion Telemetry


    #region Facebook Invite

    /// <summary>
    /// Free Coins of user who invites.
    /// </summary>
    public static int monetizedGCCollection
    {
        // Unlike the counters below, these Facebook invite values are stored as plain ints, with
        // no Shuffle on write. They can be read with PlayerPrefs.GetInt directly.
        get { return PlayerPrefs.GetInt("mGCC", 0); }
        set { PlayerPrefs.SetInt("mGCC", value); }
    }

    /// <summary>
    /// Free pizza coin of user who invites.
    /// </summary>
    public static int monetizedPCCollection
    {
        get { return PlayerPrefs.GetInt("mPCC", 0); }
        set { PlayerPrefs.SetInt("mPCC", value); }
    }


    /// <summary>
    /// Number of friends invited.
    /// </summary>
    public static int FBFriendsCount
    {
        // This is a plain PlayerPrefs int with no Shuffle, and it defaults to 0.
        get { return PlayerPrefs.GetInt("FBFriendsCount", 0); }
        set { PlayerPrefs.SetInt("FBFriendsCount", value); }
    }

    #endregion


    #region User FB Age Range 

    public static List<string> UserFBAgeRange
    {
        get
        {
            userFBAgeRange = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                // Entries live under the keys "UFBAR0" and "UFBAR1". A missing key comes back as
                // the four-letter string "null", not a C# null, so compare against that text.
                userFBAgeRange.Add(PlayerPrefs.GetString("UFBAR" + i, "null"));
            }
            return userFBAgeRange;
        }
        set
        {
            userFBAgeRange = value;
            // One key is written per list element, starting at "UFBAR0". Keys beyond the new Count
            // are left untouched. For example, storing two entries and then a one-entry list keeps
            // the old "UFBAR1".
            for (int i = 0; i < userFBAgeRange.Count; i++)
            {
                PlayerPrefs.SetString("UFBAR" + i, userFBAgeRange[i]);
            }
        }
    }

    public static string userFBGender
    {
        // A missing value returns the literal text "null", not a null reference. Test for that
        // string before using it.
        get { return PlayerPrefs.GetString("userFBGender", "null"); }
        set { PlayerPrefs.SetString("userFBGender", value); }
    }
    #endregion

    #region For Publishing purpose

    public static string userGPlayID
    {
        // A missing value returns the literal text "null", not a null reference. Test for that
        // string before using it.
        get { return PlayerPrefs.GetString("userGPlayID", "null"); }
        set { PlayerPrefs.SetString("userGPlayID", value); }
    }


    #endregion

    #region Total No Of Customers Served


    /// <summary>
    /// Gets or sets the No Of Customers Served So Far in Pasta Street.
    /// </summary>
    /// <value>The no of customers served.</value>
    public static int totalNoOfCustomersServed
    {
        get
        {
            // Every counter in this file follows one pairing. The setter stores Shuffle(value) and
            // the getter reads back through GetSecureInt2. A raw PlayerPrefs.SetInt or GetInt on
            // one of these keys bypasses that pairing, so always go through the property.
            return GetSecureInt2("totalNoOfCustomersServed", 0);
        }
        set
        {
            // The value is a plain int. Adding past int.MaxValue wraps to a negative number in
            // C#'s default unchecked arithmetic before Shuffle ever sees it.
            PlayerPrefs.SetInt("totalNoOfCustomersServed", Shuffle(value));
        }
    }
    #endregion

    #region Total No Of Pasta Served

    /// <summary>
    /// Gets or sets the No Of Pasta Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfPastaServed
    {
        get
        {
            return GetSecureInt2("totalNoOfPastaServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfPastaServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Red Pasta Served

    /// <summary>
    /// Gets or sets the No Of Red Pasta Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfRedPastaServed
    {
        get
        {
            return GetSecureInt2("totalNoOfRedPastaServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfRedPastaServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of White Pasta Served

    /// <summary>
    /// Gets or sets the No Of White Pasta Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfWhitePastaServed
    {
        get
        {
            return GetSecureInt2("totalNoOfWhitePastaServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfWhitePastaServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Coffee Served

    /// <summary>
    /// Gets or sets the No Of Coffee Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfCoffeeServed
    {
        get
        {
            return GetSecureInt2("totalNoOfCoffeeServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfCoffeeServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Drinks Served

    /// <summary>
    /// Gets or sets the No Of Drinks Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfDrinksServed
    {
        get
        {
            // A stored zero and a missing key look the same here. Both read as 0 because of the
            // default, so both take the seeding branch.
            if (GetSecureInt2("totalNoOfDrinksServed", 0) == 0)
            {
                // A write happens inside this getter. When the stored drinks count reads as zero,
                // it is seeded from the coffee count and saved under the drinks key. For example,
                // drinks 0 and coffee 12 stores 12 and returns 12. Once the drinks count is
                // non-zero, the coffee count is never consulted again. If both are zero, the check
                // repeats on every read and writes 0 each time.
                PlayerPrefs.SetInt("totalNoOfDrinksServed", Shuffle(totalNoOfCoffeeServed));
            }
            return GetSecureInt2("totalNoOfDrinksServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfDrinksServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Drinks Served in Sandwich Street

    /// <summary>
    /// Gets or sets the No Of Drinks Served So Far in Sandwich Street.
    /// </summary>
    public static int totalNoOfDrinksServedInSandwichStreet
    {
        get
        {
            return GetSecureInt2("totalNoOfDrinksServedInSandwichStreet", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfDrinksServedInSandwichStreet", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Speakers Owned

    /// <summary>
    /// Gets or sets the No Of Speakers owned so far.
    /// </summary>
	public static int totalNooFSpeakersOwned
    {
        get
        {
            return GetSecureInt2("totalNooFSpeakersOwned", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNooFSpeakersOwned", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Cheese Cake Served

    /// <summary>
    /// Gets or sets the No Of Cheese Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfCheeseCakeServed
    {
        get
        {
            return GetSecureInt2("totalNoOfCheeseCakeServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfCheeseCakeServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Chocolate Truffle Served

    /// <summary>
    /// Gets or sets the No Of Chocolate Truffle Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfChocolateTruffleServed
    {
        get
        {
            return GetSecureInt2("totalNoOfChocolateTruffleServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfChocolateTruffleServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Customers Lost

    /// <summary>
    /// Gets or sets the No Customers Lost So Far.
    /// </summary>
	public static int totalNoCustomersLost
    {
        get
        {
            return GetSecureInt2("totalNoCustomersLost", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoCustomersLost", Shuffle(value));
        }
    }

    #endregion

    #region Total Tip Earned
    public static int totalTipsEarned
    {
        get
        {
            return GetSecureInt2("totalTipsEarned", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalTipsEarned", Shuffle(value));
        }
    }
    #endregion

    #region Total No Of Dishes Burned

    /// <summary>
    /// Gets or sets the Total No Of Dishes Burned So Far.
    /// </summary>
	public static int totalNoOfDishesBurned
    {
        get
        {
            return GetSecureInt2("totalNoOfDishesBurned", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfDishesBurned", Shuffle(value));
        }
    }

    #endregion

    #region No Of Levels Cleared Without Losing Customer Consecutively

    /// <summary>
    /// Gets or sets the No Of Levels Cleared Without Losing Customer Consecutively So Far.
    /// </summary>
    public static int noOfLevelsClearedWithoutLosingCustomerConsecutively
    {
        get
        {
            return GetSecureInt2("noOfLevelsClearedWithoutLosingCustomerConsecutively", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutively", Shuffle(value));
        }
    }

    #endregion

    #region No Of Levels Cleared Without Losing Customer Consecutively in BBQ

    /// <summary>
    /// Gets or sets the No Of Levels Cleared Without Losing Customer Consecutively in BBQ So Far.
    /// </summary>
    public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ
    {
        get
        {
            // The key carries a "ForBBQ" suffix that the property name lacks. Keep the string
            // unchanged to keep existing progress.
            return GetSecureInt2("noOfLevelsClearedWithoutLosingCustomerConsecutivelyForBBQ", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyForBBQ", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Garlic Bread Served

    /// <summary>
    /// Gets or sets the No Of Garlic Bread Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfGarlicBreadServed
    {
        get
        {
            return GetSecureInt2("totalNoOfGarlicBreadServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfGarlicBreadServed", Shuffle(value));
        }
    }

    #endregion

    #region No Of Levels Cleared With Tip From All Customers

    /// <summary>
    /// Gets or sets the No Of Levels Cleared With Tip From All Customers So Far.
    /// </summary>
    public static int noOfLevelsClearedWithTipFromAllCustomers
    {
        get
        {
            return GetSecureInt2("noOfLevelsClearedWithTipFromAllCustomers", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelsClearedWithTipFromAllCustomers", Shuffle(value));
        }
    }

    #endregion

    #region Restart Pitching Systems related functionalities

    public static bool isPitchingSystemVariableSet
    {
        // This defaults to false until set. It is stored separately from canShowPitchingSystem,
        // and neither setter touches the other.
        get { return PlayerPrefsX.GetBool("isPitchingSystemVariableSet",false); }
        set { PlayerPrefsX.SetBool("isPitchingSystemVariableSet",value); }
    }

    public static bool canShowPitchingSystem
    {
        // This defaults to false. The value persists across launches until it is explicitly reset.
        get { return PlayerPrefsX.GetBool("canShowPitchingSystem", false); }
        set { PlayerPrefsX.SetBool("canShowPitchingSystem", value); }
    }

    #endregion Restart Pitching Systems related functionalities

    #region Total No Of Cheese Pasta Served

    /// <summary>
    /// Gets or sets the No Of Cheese Pasta Served So Far in Pasta Street.
    /// </summary>
	public static int totalNoOfCheesePastaServed
    {
        get
        {
            return GetSecureInt2("totalNoOfCheesePastaServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfCheesePastaServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Coins Earned During Pasta Street By Serving Pasta

    /// <summary>
    /// Gets or sets the No Of Coins Earned During Pasta Street By Serving Pasta.
    /// </summary>
    public static int totalNoOfCoinsEarnedFromServingPasta
    {
        get
        {
            return GetSecureInt2("totalNoOfCoinsEarnedFromServingPasta", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfCoinsEarnedFromServingPasta", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Coins Earned During Pasta Street By Serving Cheese Cake

    /// <summary>
    /// Gets or sets the No Of Coins Earned During Pasta Street By Serving Cheese Cake.
    /// </summary>
	public static int totalNoOfCoinsEarnedFromServingCheeseCake
    {
        get
        {
            return GetSecureInt2("totalNoOfCoinsEarnedFromServingCheeseCake", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfCoinsEarnedFromServingCheeseCake", Shuffle(value));
        }
    }

    #endregion

    #region Total XP Earned So Far

    /// <summary>
    /// Gets or sets the Total XP Earned So Far.
    /// </summary>
    public static int totalXPEarned
    {
        get
        {
            return GetSecureInt2("totalXPEarned", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalXPEarned", Shuffle(value));
        }
    }

    #endregion

    #region Player XP Level Reached So Far

    /// <summary>
    /// Gets or sets the Player XP Level Reached So Far.
    /// </summary>
	public static int playerXPLevel
    {
        get
        {
            return GetSecureInt2("playerXPLevel", 0);
        }
        set
        {
            PlayerPrefs.SetInt("playerXPLevel", Shuffle(value));
        }
    }

    #endregion

    #region No. of Level Cleared With 3 Stars

    /// <summary>
    /// Gets or sets the No of level cleared with 3 stars consecutively so far by serving all red colored pasta.
    /// </summary>
	public static int noOfLevelClearedConsecutivelyWith3Stars
    {
        get
        {
            return GetSecureInt2("noOfLevelClearedConsecutivelyWith3Stars", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelClearedConsecutivelyWith3Stars", Shuffle(value));
        }
    }

    #endregion

    #region No of Level Cleared By Serving By Pasta

    /// <summary>
    /// Gets or sets the No of level cleared consecutively so far by serving all types of pasta.
    /// </summary>
    public static int noOfLevelClearedConsecutivelyByServingAllPasta
    {
        // This reads through GetSecureInt2 like the other lifetime counters. It defaults to 0 when
        // the key is missing.
        get { return GetSecureInt2("noOfLevelClearedConsecutivelyByServingAllPasta", 0); }
        set
        {
            PlayerPrefs.SetInt("noOfLevelClearedConsecutivelyByServingAllPasta", Shuffle(value));
        }
    }

    #endregion

    #region No Of Any Level Cleared Without Losing Customer

    /// <summary>
    /// Gets or sets the No. of level cleared consecutivly so far without losing customer.
    /// </summary>
	public static int noOfAnyLevelClearedWithoutLosingCustomer
    {
        get
        {
            return GetSecureInt2("noOfAnyLevelClearedWithoutLosingCustomer", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfAnyLevelClearedWithoutLosingCustomer", Shuffle(value));
        }
    }

    #endregion

    #region Total Coins Earned Throughout The Game

    /// <summary>
    /// Gets or sets the total coins earned throughout the game so far.
    /// </summary>
    public static int totalCoinsEarnedThroughoutTheGame
    {
        get
        {
            return GetSecureInt2("totalCoinsEarnedThroughoutTheGame", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalCoinsEarnedThroughoutTheGame", Shuffle(value));
        }
    }

    #endregion

    #region Total Gems Earned Throughout The Game

    /// <summary>
    /// Gets or sets the total gems earned throughout the game so far.
    /// </summary>
    public static int totalGemsEarnedThroughoutTheGame
    {
        get
        {
            return GetSecureInt2("totalGemsEarnedThroughoutTheGame", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalGemsEarnedThroughoutTheGame", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Consecutive Days Played

    /// <summary>
    /// Gets or sets the Total No Of Consecutive Days Played So Far.
    /// </summary>
	public static int totalNoOfConsecutiveDaysPlayed
    {
        get
        {
            return GetSecureInt2("totalNoOfConsecutiveDaysPlayed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfConsecutiveDaysPlayed", Shuffle(value));
        }
    }

    #endregion

    #region No Of Levels Cleared With All Types of Cheese Cake Served

    /// <summary>
    /// Gets or sets the No Of Levels Cleared With All Types of Cheese Cake Served So Far.
    /// </summary>
	public static int noOfLevelsClearedWithAllCheeseCakeServed
    {
        get
        {
            return GetSecureInt2("noOfLevelsClearedWithAllCheeseCakeServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelsClearedWithAllCheeseCakeServed", Shuffle(value));
        }
    }

    #endregion

    #region No of Days Player has Played

    /// <summary>
    /// Gets or sets the No Of Days Player played.
    /// </summary>
	public static int noOfDaysPlayerPlayed
    {
        get
        {
            return GetSecureInt2("noOfDaysPlayerPlayed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfDaysPlayerPlayed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Chicken Wings served in BBQ Street

    /// <summary>
    /// Gets or sets the No Of Chicken Wings Served So Far in BBQ Street.
    /// </summary>
    public static int totalNoOfChickenWingsServed
    {
        get
        {
            return GetSecureInt2("totalNoOfChickenWingsServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfChickenWingsServed", Shuffle(value));
        }
    }

    #endregion

    #region Total No Of Drinks Served in BBQ Street

    /// <summary>
    /// Gets or sets the No Of Drinks Served So Far in BBQ Street.
    /// </summary>
    public static int TotalNoOfPeachIcedTeaServed
    {
        get
        {
            return GetSecureInt2("TotalNoOfPeachIcedTeaServed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalNoOfPeachIcedTeaServed", Shuffle(value));
        }
    }

    #endregion

    #region Player Game Start Time

    /// <summary>
    /// Gets or sets the Player Game Start Times So Fars.
    /// </summary>
	public static float gameStartTime
    {
        // This is stored as a float with PlayerPrefs.SetFloat. It defaults to 0 when never set, so
        // callers cannot tell "never set" from a real zero.
        get { return PlayerPrefs.GetFloat("gameStartTime", 0); }
        set { PlayerPrefs.SetFloat("gameStartTime", value); }
    }

    #endregion

    #region Total No Of Coins Earned During entire game from Daily reward

    /// <summary>
    /// Gets or sets the Total No Of Coins Earned During game by daily reward.
    /// </summary>
	public static int totalCoinsCollectedFromDailyReward
    {
        get
        {
            return GetSecureInt2("totalCoinsCollectedFromDailyReward", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalCoinsCollectedFromDailyReward", Shuffle(value));
        }
    }

    #endregion
    #region Total No Of Gems Collected from Daily Reward
    public static int totalGemsCollectedFromDailReward
    {
        get
        {
            // The key keeps the "Dail" spelling. Reads and writes must use this exact string.
            return GetSecureInt2("totalGemsCollectedFromDailReward",0);
        }
        set
        {
            PlayerPrefs.SetInt("totalGemsCollectedFromDailReward",Shuffle(value));
        }
    }
    #endregion

    #region Total Coins Spent

    /// <summary>
    /// Gets or sets Total No Of Coins Spent During Game.
    /// </summary>
    public static int totalCoinsSpent
    {
        get
        {
            return GetSecureInt2("totalCoinsSpent", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalCoinsSpent", Shuffle(value));
        }
    }
    #endregion

    #region Total Gems Spent
    public static int totalGemsSpent
    {
        get
        {
            return GetSecureInt2("totalGemsSpent", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalGemsSpent", Shuffle(value));
        }
    }


    #endregion

    #region Total No of Times a Level Failed

    /// <summary>
    /// Gets or sets the total no of times a level failed so far.
    /// </summary>
    public static int totalNoOfTimesLevelFailed
    {
        get
        {
            return GetSecureInt2("totalNoOfTimesLevelFailed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalNoOfTimesLevelFailed", Shuffle(value));
        }
    }

    #endregion

    #region No of Level Cleared Without Burning Any Dish

    /// <summary>
    /// Gets or sets the no. of level cleared without burning any dish.
    /// </summary>
    public static int noOfLevelClearedWithoutBurningDish
    {
        get
        {
            return GetSecureInt2("noOfLevelClearedWithoutBurningDish", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelClearedWithoutBurningDish", Shuffle(value));
        }
    }

    #endregion

    #region No of Level Cleared Consecutively Without Burning Any Dish

    /// <summary>
    /// Gets or sets the no of level cleared consecutively without burning any dish.
    /// </summary>
    public static int noOfLevelClearedWithoutBurningDishInARow
    {
        get
        {
            return GetSecureInt2("noOfLevelClearedWithoutBurningDishInARow", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelClearedWithoutBurningDishInARow", Shuffle(value));
        }
    }

    #endregion

    #region Total No of Coins Earned By Completing Task from MISSION.

    /// <summary>
    /// Gets or sets the total no of coins earned by completing task from mission.
    /// </summary>
    public static int totalCoinsCollectedByCompletingTask
    {
        get
        {
            return GetSecureInt2("totalCoinsCollectedByCompletingTask", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalCoinsCollectedByCompletingTask", Shuffle(value));
        }
    }

    #endregion

    #region Missions OnBoarding 

    /// <summary>
    /// Shows the on boarding for missions.
    /// </summary>
    /// <value><c>true</c> if show i Nmission popup first time; otherwise, <c>false</c>.</value>
    public static bool showOnBoardingForMissions
    {
        // This defaults to false, so it stays off until something stores true.
        get { return PlayerPrefsX.GetBool("showOnBoardingForMissions", false); }
        set { PlayerPrefsX.SetBool("showOnBoardingForMissions", value); }
    }

    #endregion

    #region Add-on Hints In Pasta Street

    // For Add-on Hint when clicked to spot  

    /// <summary>
    /// Is earned from store free section.
    /// </summary>
    /// <value><c>true</c> if is earned from store free section; otherwise, <c>false</c>.</value>
    public static bool isEarnedFromStoreFreeSection
    {
        // This defaults to false and is stored through PlayerPrefsX as a bool.
        get { return PlayerPrefsX.GetBool("isEarnedFromStoreFreeSection", false); }
        set { PlayerPrefsX.SetBool("isEarnedFromStoreFreeSection", value); }
    }

    #endregion

    #region Total No Of Items Locked At Game Start

    /// <summary>
    /// Stores the total number of items that are unlocked by the player.
    /// </summary>
    /// <value>The total number of items unlocked.</value>
    public static int totalNumberOfItemsUnlocked 
    {
        // This is read through GetSecureInt2 and written through Shuffle, like the lifetime
        // counters. It defaults to 0.
        get{ return GetSecureInt2("totalNumberOfItemsUnlocked",0);}
        set{ PlayerPrefs.SetInt("totalNumberOfItemsUnlocked",Shuffle(value));}
    }

    #endregion

    #region No of RedPastaSauce Burnt in Sandwich Street

    public static int totalNumberOfRedPastaSauceBurnt
    {
        // The stored key name differs from the property name. Renaming the property is fine, but
        // the key string must stay as it is, or players' saved counts read back as 0.
        get { return GetSecureInt2("isRedPastaSauceBurnt", 0); }
        set { PlayerPrefs.SetInt("isRedPastaSauceBurnt", Shuffle(value)); }
    }

    #endregion

    #region 

    /// <summary>
    /// Gets or sets the No of Level completed in One Day .
    /// </summary>
    public static int noOfLevelCompletedInADay
    {
        // This is only a stored count. Nothing here resets it when the day changes, so any daily
        // reset is up to the caller.
        get { return GetSecureInt2("noOfLevelCompletedInADay", 0); }
        set { PlayerPrefs.SetInt("noOfLevelCompletedInADay",Shuffle(value)); }
    }

    #endregion

    #region No Of Customer Served Wearing Glasses In Sandwich Street

    public static int noOfCustomerServedWearingGlasses
    {
        get { return GetSecureInt2("noOfCustomerServedWearingGlasses", 0); }
        set { PlayerPrefs.SetInt("noOfCustomerServedWearingGlasses", Shuffle(value)); }
    }

    #endregion

    #region No Of Happy Customers Served Till Date

    public static int noOfHappyCustomer
    {
        get { return GetSecureInt2("noOfHappyCustomer", 0); }
        set { PlayerPrefs.SetInt("noOfHappyCustomer", Shuffle(value)); }
    }

    #endregion

    #region Auto Cooker In PastaStreet

    #region AutoCooker Unlocked 

    public static bool isAutoCookerUnlockedForPasta
    {
        // The unlocked, enabled, purchased and timer-end flags for each street are four separate
        // keys. Setting one never changes another, so any relation between them must be kept by
        // the callers.
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForPasta", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForPasta", value); }
    }

    #endregion

    #region Auto Cooker Enabled 

    public static bool isAutoCookerEnabledForPasta
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForPasta", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerEnabledForPasta", value); }
    }
    #endregion

    #region Auto Cooker Purchased

    public static bool isAutoCookerPurchased
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchased", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerPurchased", value); }
    }

    #endregion

    #region Auto Cooker TimerEnded

    public static bool isAutoCookerPurchasedTimerEnd
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEnd", false); }
        // This is the Pasta timer-end flag. Its key has no street suffix, unlike the other
        // streets' timer-end keys.
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEnd", value); }
    }

    #endregion

    #endregion

    #region Auto Oven In PastaStreet

    #region AutoOven Unlocked 

    public static int PizzaOliveUnlocked
    {
        // This unlock group reads through GetSecureInt, not GetSecureInt2, while still writing
        // through Shuffle. Keep each key on the reader it already uses so values saved earlier
        // read back the same. These short keys are the stored names, and changing the string
        // leaves existing saves orphaned under the old key.
        get { return GetSecureInt("POU",0); }

        set { PlayerPrefs.SetInt("POU", Shuffle(value)); }
    }

    public static int PizzaJalapenoUnlocked
    {
        get { return GetSecureInt("PJU", 0); }

        set { PlayerPrefs.SetInt("PJU", Shuffle(value)); }
    }

    public static int PizzaPepperoniUnlocked
    {
        get { return GetSecureInt("PPU", 0); }

        set { PlayerPrefs.SetInt("PPU", Shuffle(value)); }
    }

    public static int PizzaBaseTriangleUnlocked
    {
        get { return GetSecureInt("TPBU", 0); }

        set { PlayerPrefs.SetInt("TPBU", Shuffle(value)); }
    }

    public static int PizzaBaseSquareUnlocked
    {
        get { return GetSecureInt("SPBU", 0); }

        set { PlayerPrefs.SetInt("SPBU", Shuffle(value)); }
    }

    public static int ChocolateTruffleUnlocked
    {
        get { return GetSecureInt("CTU", 0); }

        set { PlayerPrefs.SetInt("CTU", Shuffle(value)); }
    }
    #endregion

    #region Auto Cooker Started Timer From Map Scene For Pizza

    public static bool isAutoCookerUnlockedForMaxicon
    {
        // This defaults to false. It is independent of the enabled and purchased flags for the
        // same street.
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForMaxicon", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForMaxicon", value); }
    }

    #endregion

    #region Auto Cooker Enabled 

    public static bool isAutoCookerEnabledForMaxicon
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForMaxicon", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerEnabledForMaxicon", value); }
    }
    #endregion

    #region Auto Cooker Purchased

    public static bool isAutoCookerPurchasedForMaxicon
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForMaxicon", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForMaxicon", value); }
    }

    #endregion

    #region Auto Cooker TimerEnded

    public static bool isAutoCookerPurchasedTimerEndTexMex
    {
        // Despite the Maxicon flags above, this timer-end key uses the "TexMex" suffix. Keep the
        // exact string when reading or writing it elsewhere.
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndTexMex", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndTexMex", value); }
    }

    #endregion

    #endregion

    #region Auto Cooker In PastaStreet

    #region AutoOven Unlocked 

    //Pizza Street

    public static bool isChickenWingsUnlockedPizzaStreet
    {
        // This is stored as a bool through PlayerPrefsX, unlike the int unlock values in the
        // neighbouring regions. It defaults to false.
        get { return PlayerPrefsX.GetBool("isChickenWingsUnlockedPizzaStreet", false); }
        set { PlayerPrefsX.SetBool("isChickenWingsUnlockedPizzaStreet", value); }
    }

    #endregion

    #region Auto Cooker Started Timer From Map Scene For Maxicon

    public static bool isAutoCookerUnlockedForAsian
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForAsian", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForAsian", value); }
    }

    #endregion

    #region Auto Cooker Enabled 

    public static bool isAutoCookerEnabledForAsian
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForAsian", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerEnabledForAsian", value); }
    }
    #endregion

    #region Auto Cooker Purchased

    public static bool isAutoCookerPurchasedForAsian
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForAsian", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForAsian", value); }
    }
    #endregion

    #region Auto Cooker TimerEnded


    public static bool isAutoCookerPurchasedTimerEndAsian
    {
        get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndAsian", false); }
        set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndAsian", value); }
    }

    #endregion

    #endregion

    #region Auto Oven In BBQ

    #region AutoOven UnlockedForBBQ 

    public static bool isAutoOvenUnlockedForBBQ
    {
        // The BBQ flags use "AutoOven" keys rather than "AutoCooker" ones. Match the exact key
        // when searching saved data.
        get { return PlayerPrefsX.GetBool("isAutoOvenUnlockedForBBQ", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenUnlockedForBBQ", value); }
    }
    #endregion

    #region Auto Oven Enabled BBQ

    public static bool isAutoOvenEnabledForBBQ
    {
        get { return PlayerPrefsX.GetBool("isAutoOvenEnabledForBBQ", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenEnabledForBBQ", value); }
    }
    #endregion

    #region Auto OvenPurchasedBBQ

    public static bool isAutoOvenPurchasedForBBQ
    {
        get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedForBBQ", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenPurchasedForBBQ", value); }
    }

    #endregion

    #region Auto OvenEndedTimerForBBQ

    public static bool isAutoOvenPurchasedTimerEndBBQ
    {
        get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedTimerEndBBQ", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenPurchasedTimerEndBBQ", value); }
    }
    #endregion
    #endregion 

    #region Auto Oven In Ramen

    #region AutoOven UnlockedForRamen 

    public static bool isAutoOvenUnlockedForRamenStreet
    {
        // The unlock key ends in "RamenStreet", while the other Ramen oven keys end in "Ramen".
        // Keep each string as it is.
        get { return PlayerPrefsX.GetBool("isAutoOvenUnlockedForRamenStreet", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenUnlockedForRamenStreet", value); }
    }

    #endregion

    #region Auto Oven Enabled Ramen

    public static bool isAutoOvenEnabledForRamen
    {
        get { return PlayerPrefsX.GetBool("isAutoOvenEnabledForRamen", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenEnabledForRamen", value); }
    }

    #endregion

    #region Auto Oven PurchasedRamen

    public static bool isAutoOvenPurchasedForRamen
    {
        get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedForRamen", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenPurchasedForRamen", value); }
    }

    #endregion

    #region Auto OvenEndedTimerForRamen

    public static bool isAutoOvenPurchasedTimerEndRamen
    {
        get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedTimerEndRamen", false); }
        set { PlayerPrefsX.SetBool("isAutoOvenPurchasedTimerEndRamen", value); }
    }
    #endregion
    #endregion 

    #region Street1


    public static int ChickenSteakUnlocked
    {
        // This street's unlock values use the GetSecureInt reader. The key matches the property
        // name, so renaming the property is harmless as long as the string stays.
        get { return GetSecureInt("ChickenSteakUnlocked", 0); }

        set { PlayerPrefs.SetInt("ChickenSteakUnlocked", Shuffle(value)); }
    }
    #endregion
    #region Street2


    public static int ChimichangaUnlocked
    {
        get { return GetSecureInt("ChimichangaUnlocked", 0); }

        set { PlayerPrefs.SetInt("ChimichangaUnlocked", Shuffle(value)); }
    }
    #endregion
    #region Street3

    public static int RiceUnlocked
    {
        get { return GetSecureInt("RiceUnlocked", 0); }

        set { PlayerPrefs.SetInt("RiceUnlocked", Shuffle(value)); }
    }

    public static int CornUnlocked
    {
        get { return GetSecureInt("CornUnlocked", 0); }

        set { PlayerPrefs.SetInt("CornUnlocked", Shuffle(value)); }
    }

    public static int ChurrosUnlocked
    {
        get { return GetSecureInt("ChurrosUnlocked", 0); }

        set { PlayerPrefs.SetInt("ChurrosUnlocked", Shuffle(value)); }
    }
    //AutoCooker
    public static int DonutUnlocked
    {
        get { return GetSecureInt("DonutUnlocked", 0); }

        set { PlayerPrefs.SetInt("DonutUnlocked", Shuffle(value)); }
    }
    #endregion
    #region Achievements

    #region TexMex
    public static int NoOfCustomersServedInTexMex
    {
        // The key is not derived from the property name. Changing it resets this count to 0 for
        // every existing save.
        get { return GetSecureInt("Serve500CustomersInCity3", 0); }
        set { PlayerPrefs.SetInt("Serve500CustomersInCity3", Shuffle(value)); }
    }
    public static int NoOfCustomerServedInSpaceStreet
    {
        get { return GetSecureInt("NoOfCustomerServedInSpaceStreet", 0); }
        set { PlayerPrefs.SetInt("NoOfCustomerServedInSpaceStreet", Shuffle(value)); }
    } 
    public static int NoOfChurrosServed
    {
        // The stored key differs from the property name. Keep it as it is for existing saves.
        get { return GetSecureInt("Serve10Churros", 0); }
        set { PlayerPrefs.SetInt("Serve10Churros", Shuffle(value)); }
    }
    public static int MakeEverySingleDish
    {
        get { return GetSecureInt("MakeEverySingleDish", 0); }
        set { PlayerPrefs.SetInt("MakeEverySingleDish", Shuffle(value)); }
    }

    public static int NoOfCornDishesServed
    {
        // The stored key differs from the property name. Keep it as it is for existing saves.
        get { return GetSecureInt("Serve100CornDishes", 0); }
        set { PlayerPrefs.SetInt("Serve100CornDishes", Shuffle(value)); }
    }

    public static int NoOfMainDishesServedInTexMex
    {
        // The stored key differs from the property name. Keep it as it is for existing saves.
        get { return GetSecureInt("Serve1000MainDishes", 0); }
        set { PlayerPrefs.SetInt("Serve1000MainDishes", Shuffle(value)); }
    }



    #endregion
    #region SpaceStreet

    public static int NoOfTessaractChurrosServed
    {
        get { return GetSecureInt("NoOfTessaractChurrosServed", 0); }
        set { PlayerPrefs.SetInt("NoOfTessaractChurrosServed", Shuffle(value)); }
    }

    public static int NoOfKobuchaTeaServed
    {
        get { return GetSecureInt("NoOfKobuchaTeaServed", 0); }
        set { PlayerPrefs.SetInt("NoOfKobuchaTeaServed", Shuffle(value)); }
    }

    #endregion

    #region RamenStreet

    public static int NoOfRamenServed
    {
        get { return GetSecureInt("NoOfRamenServed", 0); }
        set { PlayerPrefs.SetInt("NoOfRamenServed", Shuffle(value)); }
    }

    public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet
    {
        get
        {
            // This Ramen counter reads through GetSecureInt2, unlike the other counters in this
            // region, which use GetSecureInt. Do not move it to the other reader.
            return GetSecureInt2("noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet", 0);
        }
        set
        {
            PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet", Shuffle(value));
        }
    }
    #endregion




    #endregion

    #region Lucky Spin Feature

    public static bool isFirstSpinDone {
        // This defaults to false. The ad-reset flag below is a separate key, and neither setter
        // changes the other.
        get { return PlayerPrefsX.GetBool("isFirstSpinDone",false); }
        set { PlayerPrefsX.SetBool("isFirstSpinDone",value); }
    }

    public static bool isFirstSpinDoneThenResetForAd {
        // This is stored independently of isFirstSpinDone and defaults to false.
        get { return PlayerPrefsX.GetBool("isFirstSpinDoneThenResetForAd",false); }
        set { PlayerPrefsX.SetBool("isFirstSpinDoneThenResetForAd",value); }
    }

    #endregion


    #region BBQ-Second Street
    
    public static int BakeryRoundCakeBaseUnlocked
    {
        // The Bakery unlock keys are short codes. They are the stored names, so changing them
        // orphans existing saves.
        get { return GetSecureInt("BRCBU",0); }

        set { PlayerPrefs.SetInt("BRCBU", Shuffle(value)); }
    }

    public static int BakeryGlazeUnlocked
    {
        get { return GetSecureInt("BGU", 0); }

        set { PlayerPrefs.SetInt("BGU", Shuffle(value)); }
    }

    public static int BakeryStrawberryUnlocked
    {
        get { return GetSecureInt("BSU", 0); }

        set { PlayerPrefs.SetInt("BSU", Shuffle(value)); }
    }

    public static int BakeryPineappleUnlocked
    {
        get { return GetSecureInt("BPU", 0); }

        set { PlayerPrefs.SetInt("BPU", Shuffle(value)); }
    }
    public static int BakeryCherryUnlocked
    {
        get { return GetSecureInt("BCU", 0); }

        set { PlayerPrefs.SetInt("BCU", Shuffle(value)); }
    }

    public static int BakeryKiwiUnlocked
    {
        get { return GetSecureInt("BKU", 0); }

        set { PlayerPrefs.SetInt("BKU", Shuffle(value)); }
    }
    public static bool isBakeryWaffleUnlocked
    {
        // The waffle unlock is a bool, while the other Bakery unlocks in this region are
        // Shuffle-stored ints. Check it with a true/false test, not a number.
        get { return PlayerPrefsX.GetBool("isBakeryWaffleUnlocked", false); }
        set { PlayerPrefsX.SetBool("isBakeryWaffleUnlocked", value); }
    }
    public static int totalNoOfWaffleServed
    {
        // This counter uses the Shuffle / GetSecureInt2 pairing, while the Bakery unlock values
        // above use GetSecureInt.
        get { return GetSecureInt2("totalNoOfWaffleServed", 0); }
        set { PlayerPrefs.SetInt("totalNoOfWaffleServed",Shuffle(value));}
    }

    public static int RepetALevelRightAfterPlayingIt
    {
        // The key is spelled differently from the property name. Code reading this value must use
        // the property, not the literal.
        get { return GetSecureInt2("RepeatALevelRightAfterPlayingIt", 0); }
        set { PlayerPrefs.SetInt("RepeatALevelRightAfterPlayingIt", Shuffle(value)); }
    }

    public static int totalNoOfCakeBaked
    {
        get { return GetSecureInt2("totalNoOfCakeBaked", 0);}
        set { PlayerPrefs.SetInt("totalNoOfCakeBaked", Shuffle(value)); }
    }

    public static int noOfCakeServedWithCherry
    {
        get { return GetSecureInt2("noOfCakeServedWithCherry", 0); }
        set { PlayerPrefs.SetInt("noOfCakeServedWithCherry", Shuffle(value));}
    }

    public static bool IsCityUnlockOnBoardingDone
    {
        // This defaults to false, so the city-unlock onboarding reads as not done on a fresh
        // install.
        get { return PlayerPrefsX.GetBool("IsCityUnlockOnBoardingDone", false); }
        set { PlayerPrefsX.SetBool("IsCityUnlockOnBoardingDone", value); }
    }
    #endregion

}
