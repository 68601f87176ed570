/*
 * Shows and hides the in-game tutorial prompts. Each InGameBoardingIDs value is the index of
 * its prompt object in inGameOnBoardingObjs.
 */
using System.Collections;
using UnityEngine;

public class OnBoarding : MonoBehaviour
{
	public static OnBoarding instance;

	public GameObject[] inGameOnBoardingObjs;

	/// <summary>Set while a prompt is on screen.</summary>
	public bool onBoardingPlaying;
	/// <summary>Pauses the level timer and the burn timers while a tutorial holds the game.</summary>
	public bool disableTimer;
	public InGameBoardingIDs currentBoardingID = InGameBoardingIDs.defaultID;
	/// <summary>Time.time when the game was held for a prompt; the level clock is moved on by the pause.</summary>
	public float timeBeforeOnBoarding;
	public bool orderedPastaFirstTime;
	public bool burnedPastaFirstTime;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// A tap on a prompt (or back while one plays) raises Global.isTapped: a step that waits for
	/// the tap moves on to its next step, the last level-up message to the tutorial's end.
	/// </summary>
	void Update()
	{
		if (!Global.isTapped)
			return;
		Global.isTapped = false;
		InGameBoardingIDs id = currentBoardingID;
		if (id == InGameBoardingIDs.LevelSelectionTapLevel1 || id == InGameBoardingIDs.levelUpMsg1)
		{
			HideInGameOnBoarding(id);
			DisplayInGameOnBoarding(id == InGameBoardingIDs.levelUpMsg1 ? InGameBoardingIDs.levelUpMsg2 : InGameBoardingIDs.LevelSelectionTapLevel1Again);
		}
		else if (id == InGameBoardingIDs.levelUpMsg2)
		{
			HideInGameOnBoarding(id);
			Global.isLevelUpOnBoardingDone = true;
		}
		else if (id == InGameBoardingIDs.sauceBurnedMsg)
		{
			HideInGameOnBoarding(id);
			DisplayInGameOnBoarding(InGameBoardingIDs.dropSauceInDustbinMsg);
		}
		else if (id == InGameBoardingIDs.YouWillGet3QuestsEveryday || id == InGameBoardingIDs.GreatWorkCompletedFirstQuest)
		{
			// The quest introduction and the first quest's praise point at the trophy.
			HideInGameOnBoarding(id);
			DisplayInGameOnBoarding(id == InGameBoardingIDs.YouWillGet3QuestsEveryday ? InGameBoardingIDs.TapOnTheTrohpyToSeeYourQuests : InGameBoardingIDs.TapOnTheTrophyToClaimYour1stQuest);
		}
		else if (id == InGameBoardingIDs.EachQuestBarShows || id == InGameBoardingIDs.EachQuestBarShowsOffline)
		{
			HideInGameOnBoarding(id);
		}
		else if (id == InGameBoardingIDs.youCanServeCheeseCakeUI || id == InGameBoardingIDs.onceCheeseCakeMsgUI)
		{
			HideInGameOnBoarding(id);
			Global.isCheeseCakeOnBoardingDone = true;
		}
		else if (id == InGameBoardingIDs.youCanServeBruschettaUI || id == InGameBoardingIDs.onceBruschettaMsgUI)
		{
			HideInGameOnBoarding(id);
			Global.isBruschettaOnBoardingDone = true;
		}
	}

	private GameObject GetObject(InGameBoardingIDs id)
	{
		int index = (int)id;
		if (inGameOnBoardingObjs == null || index < 0 || index >= inGameOnBoardingObjs.Length)
			return null;
		return inGameOnBoardingObjs[index];
	}

	public void DisplayInGameOnBoarding(InGameBoardingIDs id)
	{
		currentBoardingID = id;
		onBoardingPlaying = true;
		GameObject obj = GetObject(id);
		if (obj != null)
		{
			if (obj.transform.parent != null)
				obj.transform.parent.gameObject.SetActive(true);
			obj.SetActive(true);
		}
	}

	public void HideInGameOnBoarding(InGameBoardingIDs id)
	{
		GameObject obj = GetObject(id);
		if (obj != null)
			obj.SetActive(false);
		if (currentBoardingID == id)
		{
			currentBoardingID = InGameBoardingIDs.defaultID;
			onBoardingPlaying = false;
		}
	}

	public IEnumerator DisplayOnBoardingAfterDelay(InGameBoardingIDs id, float delay)
	{
		yield return new WaitForSeconds(delay);
		DisplayInGameOnBoarding(id);
	}

	/// <summary>Shows the burnt-sauce prompt (panID: the pan whose sauce burnt).</summary>
	public void DisplayBurntSauceTutorial(int panID)
	{
		DisplayInGameOnBoarding(InGameBoardingIDs.sauceBurnedMsg);
	}

	/// <summary>
	/// Ends the burnt-sauce tutorial once its burnt sauce is in the dustbin, as the ran-out-of-cheesecake
	/// hint ends: the level clock is moved on by the time the game was held, and cooking and the
	/// customers go on. It shows once per player.
	/// </summary>
	public void EndBurntSauceTutorial()
	{
		if (!burnedPastaFirstTime)
			return;
		burnedPastaFirstTime = false;
		HideInGameOnBoarding(InGameBoardingIDs.sauceBurnedMsg);
		HideInGameOnBoarding(InGameBoardingIDs.dropSauceInDustbinMsg);
		CustomerHandler.instance.startTime += (Time.time - timeBeforeOnBoarding);
		onBoardingPlaying = false;
		disableTimer = false;
		Global.isBurnedPastaOnBoardingDone = true;
	}
}
