/// <summary>
/// The menu states MenuSystem switches between. Each MenuState sets its own id in Awake.
/// </summary>
public enum StateID
{
	NullStateID = 0,
	MainMenuState,
	CitySelectionState,
	LevelSelectionState,
	UpgradeMenuState,
	ExteriorUpgradeState,
	StoreMenuState,
	AchievementState,
	CareerState,
	SlotMachineState,
	InGameState,
	PauseMenuState,
	LevelResultState
}
