using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Facebook and career screen (the FB button of the city map): the player's friends listed by
/// the level they reached.
/// </summary>
public class CareerState : MenuState
{
	/// <summary>
	/// Friends by level reached, one list per level (40 levels).
	/// </summary>
	public static List<PlayerFbData>[] levelPlayerList = CreateLevelPlayerList();

	public GameObject careerScreen;
	public GameObject invitePopUp;

	static List<PlayerFbData>[] CreateLevelPlayerList()
	{
		List<PlayerFbData>[] lists = new List<PlayerFbData>[40];
		for (int i = 0; i < lists.Length; i++)
		{
			lists[i] = new List<PlayerFbData>();
		}
		return lists;
	}

	void Awake()
	{
		enabled = false;
		stateID = StateID.CareerState;
	}

	public override void OnEnter()
	{
		enabled = true;
		careerScreen.transform.parent.gameObject.SetActive(true);
		careerScreen.SetActive(true);
	}

	public override void OnExit()
	{
		enabled = false;
		invitePopUp.SetActive(false);
		careerScreen.SetActive(false);
		careerScreen.transform.parent.gameObject.SetActive(false);
	}

	public override void OnBack()
	{
		if (invitePopUp.activeSelf)
		{
			invitePopUp.SetActive(false);
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		MenuSystem.instance.changeState(backID, false);
	}

	void Update()
	{
		// Escape is also the Android back key. It is ignored while a Swrve in-app message shows.
		if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
		{
			OnBack();
		}
	}
}
