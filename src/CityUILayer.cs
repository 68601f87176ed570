/// <summary>
/// The screen a cloud transition (MenuSystem.CloudStateTransition) opens. The callers pass 0
/// when the Global.load* flags alone decide where the transition goes.
/// </summary>
public enum CityUILayer
{
	LEVELSELECTION = 1
}
