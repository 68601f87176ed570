using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The settings screen. It sits on the MenuSystem object; enabling the component opens the
/// screen and disabling it closes it again.
/// </summary>
public class SettingScript : MonoBehaviour
{
	/// <summary>
	/// Set when the game is sent back to the city map through OnClickReset. MainMenuState.OnEnter
	/// then shows the city map instead of the main menu, and clears it.
	/// </summary>
	public static bool isReset;

	/// <summary>
	/// The language the player chose (AnalyticsManager sets it from the device language once).
	/// </summary>
	public static Languages languageSelected = Languages.ENGLISH;

	public GameObject settingsScreen;
	public GameObject languageSelectPopup;

	void Awake()
	{
		// Settings start closed; enabling the component opens them.
		enabled = false;
	}

	void OnEnable()
	{
		settingsScreen.transform.parent.gameObject.SetActive(true);
		settingsScreen.SetActive(true);
	}

	void OnDisable()
	{
		languageSelectPopup.SetActive(false);
		settingsScreen.SetActive(false);
		settingsScreen.transform.parent.gameObject.SetActive(false);
	}

	public void OnCloseLanguageSelectionPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		languageSelectPopup.SetActive(false);
	}

	/// <summary>
	/// The back key or the back button of the settings screen: closes settings, back to the pause
	/// menu when settings were opened from it (PauseMenuState hides itself for them).
	/// </summary>
	public void OnSettingsBack()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		enabled = false;
		PauseMenuState pause = GetComponent<PauseMenuState>();
		if (pause != null && pause.enabled)
		{
			pause.pauseMenu.transform.parent.gameObject.SetActive(true);
			pause.pauseMenu.SetActive(true);
		}
	}

	/// <summary>
	/// The buttons of the settings screen by index. 3 closes settings without a sound (the store
	/// uses it when it opens over settings).
	/// </summary>
	public void OnClickSettingEvents(int index)
	{
		switch (index)
		{
			case 3:
				enabled = false;
				break;
		}
	}

	/// <summary>
	/// Sends the player back to the city map: reloads the MainMenu scene with isReset set, so that
	/// MainMenuState opens on the map. Its caller is the end of the demo level
	/// (LevelResultState.GotoLevelSection): the demo counts as done and gameplay ends, so the map
	/// and the next start take the normal path.
	/// </summary>
	public void OnClickReset()
	{
		isReset = true;
		enabled = false;
		Time.timeScale = 1f;
		Global.IsDemoLevelCompleted = true;
		ServerDataHandler.OpenDemoLevel = false;
		Global.isGamePlayState = false;
		SceneManager.LoadScene(SceneNames.MainMenu.ToString());
	}
}
