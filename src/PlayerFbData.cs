using System;

/// <summary>
/// One Facebook friend listed by the level reached (CareerState.levelPlayerList).
/// </summary>
[Serializable]
public class PlayerFbData
{
}
