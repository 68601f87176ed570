using System;

/// <summary>
/// The loading tips: entry n stands for the localization key "tip" + (n + 1).
/// </summary>
[Serializable]
public class LoadingTextData
{
	public string[] Tips;
}
