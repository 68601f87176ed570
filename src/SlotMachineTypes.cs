/// <summary>
/// The outcome of one fortune wheel spin: no prize, or a coin or gem prize of 1, 2 or 3 chains.
/// NoCombo is 0, the value a SlotMachine holds before its first roll.
/// </summary>
public enum ComboType
{
	NoCombo = 0,
	SingleCoinChain,
	DoubleCoinChain,
	TripleCoinChain,
	SingleGemChain,
	DoubleGemChain,
	TripleGemChain
}

/// <summary>
/// The odds table the fortune wheel rolls on. DEFAULTDROP is 0, the table used until
/// SlotMachine.SetDropType picks another.
/// </summary>
public enum DropType
{
	DEFAULTDROP = 0,
	EASYDROP,
	ZERODROP
}
