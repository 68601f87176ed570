/// <summary>
/// Product ids of the case items (display cases), which never count as upgradable dishes. Their
/// ids lie apart from the per-city dish ids.
/// </summary>
public enum ProductID
{
	EnchiladaCase = 100,
	YellowIceCase,
	EclairCase
}
