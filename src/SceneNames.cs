/// <summary>
/// The game's scenes. ToString is the scene name as SceneManager knows it.
/// </summary>
public enum SceneNames
{
	AgreementScene,
	Splash,
	MainMenu,
	City1,
	City2,
	City3,
	City4,
	City5,
	City6,
	City7,
	City8,
	City9,
	City10,
	City11,
	City12,
	City13,
	City14,
	City15,
	City16
}
