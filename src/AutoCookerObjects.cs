using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade-menu objects of the Tex-Mex (city 2) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerTexMex
{
	public GameObject autoCookerPanelTexMex;
	public GameObject autoCookerGemCostTexMex;
	public GameObject autoCookerOffButtonTexMex;
	public GameObject autoCookerOnButtonTexMex;
	public Text autoCookerTimerLableTexMex;
	public GameObject autoCookerToggleButtonTexMex;
	public GameObject autoCookerUnlockButtonTexMex;
	public GameObject autoCookerUnlockInfoPopupTexMex;
	public Text autoCookerUnlockInfoPopupTimerLableTexMex;
	public Transform autoCookerUnlockInfoPopupXPObjTexMex;
	public Transform autoCookerXPObjTexMex;
	public GameObject chickenSteakPanPanel;
	public GameObject chimichangaPanPanel;
	public GameObject quesadillaPanPanel;
	public GameObject timerObjectTexMex;
	public GameObject timerObjectUnlockInfoPopupTexMex;

	public AutoCookerTexMex()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the Asian cafe (city 5) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerAsianCafe
{
	public GameObject autoCookerPanelAsian;
	public GameObject autoCookerGemCostAsian;
	public GameObject autoCookerOffButtonAsian;
	public GameObject autoCookerOnButtonAsian;
	public Text autoCookerTimerLableAsian;
	public GameObject autoCookerToggleButtonAsian;
	public GameObject autoCookerUnlockButtonAsian;
	public GameObject autoCookerUnlockInfoPopupAsian;
	public Text autoCookerUnlockInfoPopupTimerLableAsian;
	public Transform autoCookerUnlockInfoPopupXPObjAsian;
	public Transform autoCookerXPObjAsian;
	public GameObject fishPanPanel;
	public GameObject steakPanPanel;
	public GameObject timerObjectAsian;
	public GameObject timerObjectUnlockInfoPopupAsian;
	public GameObject tofuPanPanel;

	public AutoCookerAsianCafe()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the BBQ (city 6) automatic oven: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoOvenBBQ
{
	public GameObject autoOvenPanel;
	public GameObject autoOvenGemCostBBQ;
	public GameObject autoOvenOffButtonBBQ;
	public GameObject autoOvenOnButtonBBQ;
	public Text autoOvenTimerLableBBQ;
	public GameObject autoOvenToggleButtonBBQ;
	public GameObject autoOvenUnlockButtonBBQ;
	public GameObject autoOvenUnlockInfoPopupBBQ;
	public Text autoOvenUnlockInfoPopupTimerLableBBQ;
	public Transform autoOvenUnlockInfoPopupXPObjBBQ;
	public Transform autoOvenXPObjBBQ;
	public GameObject macNCheeseOvenPanel;
	public GameObject timerObjectBBQ;
	public GameObject timerObjectUnlockInfoPopupBBQ;

	public AutoOvenBBQ()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the breakfast (city 7) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerBreakFast
{
	public GameObject autoCookerPanelBreakFast;
	public GameObject autoCookerGemCostBreakFast;
	public GameObject autoCookerOffButtonBreakFast;
	public GameObject autoCookerOnButtonBreakFast;
	public Text autoCookerTimerLableBreakFast;
	public GameObject autoCookerToggleButtonBreakFast;
	public GameObject autoCookerUnlockButtonBreakFast;
	public GameObject autoCookerUnlockInfoPopupBreakFast;
	public Text autoCookerUnlockInfoPopupTimerLableBreakFast;
	public Transform autoCookerUnlockInfoPopupXPObjBreakFast;
	public Transform autoCookerXPObjBreakFast;
	public GameObject baconPanPanel;
	public GameObject eggPanPanel;
	public GameObject sausagePanPanel;
	public GameObject timerObjectBreakFast;
	public GameObject timerObjectUnlockInfoPopupBreakFast;

	public AutoCookerBreakFast()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the ice cream (city 9) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerIceCream
{
	public GameObject autoCookerPanelIceCream;
	public GameObject autoCookerGemCostIceCream;
	public GameObject autoCookerOffButtonIceCream;
	public GameObject autoCookerOnButtonIceCream;
	public Text autoCookerTimerLableIceCream;
	public GameObject autoCookerToggleButtonIceCream;
	public GameObject autoCookerUnlockButtonIceCream;
	public GameObject autoCookerUnlockInfoPopupIceCream;
	public Text autoCookerUnlockInfoPopupTimerLableIceCream;
	public Transform autoCookerUnlockInfoPopupXPObjIceCream;
	public Transform autoCookerXPObjIceCream;
	public GameObject iceCreamPanel;
	public GameObject timerObjectIceCream;
	public GameObject timerObjectUnlockInfoPopupIceCream;

	public AutoCookerIceCream()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the bubble tea (city 10) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerBubbleTea
{
	public GameObject autoCookerPanelBubbleTea;
	public GameObject autoCookerGemCostBubbleTea;
	public GameObject autoCookerOffButtonBubbleTea;
	public GameObject autoCookerOnButtonBubbleTea;
	public Text autoCookerTimerLableBubbleTea;
	public GameObject autoCookerToggleButtonBubbleTea;
	public GameObject autoCookerUnlockButtonBubbleTea;
	public GameObject autoCookerUnlockInfoPopupBubbleTea;
	public Text autoCookerUnlockInfoPopupTimerLableBubbleTea;
	public Transform autoCookerUnlockInfoPopupXPObjBubbleTea;
	public Transform autoCookerXPObjBubbleTea;
	public GameObject bobaSteamerPanel;
	public GameObject timerObjectBubbleTea;
	public GameObject timerObjectUnlockInfoPopupBubbleTea;

	public AutoCookerBubbleTea()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the alpine (city 12) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerAlpine
{
	public GameObject autoCookerPanelAlpine;
	public GameObject autoCookerGemCostAlpine;
	public GameObject autoCookerOffButtonAlpine;
	public GameObject autoCookerOnButtonAlpine;
	public Text autoCookerTimerLableAlpine;
	public GameObject autoCookerToggleButtonAlpine;
	public GameObject autoCookerUnlockButtonAlpine;
	public GameObject autoCookerUnlockInfoPopupAlpine;
	public Text autoCookerUnlockInfoPopupTimerLableAlpine;
	public Transform autoCookerUnlockInfoPopupXPObjAlpine;
	public Transform autoCookerXPObjAlpine;
	public GameObject sausageMakerPanel;
	public GameObject timerObjectAlpine;
	public GameObject timerObjectUnlockInfoPopupAlpine;

	public AutoCookerAlpine()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the tapas (city 13) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerTapas
{
	public GameObject autoCookerPanelTapas;
	public GameObject autoCookerGemCostTapas;
	public GameObject autoCookerOffButtonTapas;
	public GameObject autoCookerOnButtonTapas;
	public Text autoCookerTimerLableTapas;
	public GameObject autoCookerToggleButtonTapas;
	public GameObject autoCookerUnlockButtonTapas;
	public GameObject autoCookerUnlockInfoPopupTapas;
	public Text autoCookerUnlockInfoPopupTimerLableTapas;
	public Transform autoCookerUnlockInfoPopupXPObjTapas;
	public Transform autoCookerXPObjTapas;
	public GameObject croquetteMakerPanel;
	public GameObject timerObjectTapas;
	public GameObject timerObjectUnlockInfoPopupTapas;

	public AutoCookerTapas()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the space street (city 14) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerSpaceStreet
{
	public GameObject autoCookerPanelSpaceStreet;
	public GameObject astroBurritoPanPanel;
	public GameObject autoCookerGemCostSpaceStreet;
	public GameObject autoCookerOffButtonSpaceStreet;
	public GameObject autoCookerOnButtonSpaceStreet;
	public Text autoCookerTimerLableSpaceStreet;
	public GameObject autoCookerToggleButtonSpaceStreet;
	public GameObject autoCookerUnlockButtonSpaceStreet;
	public GameObject autoCookerUnlockInfoPopupSpaceStreet;
	public Text autoCookerUnlockInfoPopupTimerLableSpaceStreet;
	public Transform autoCookerUnlockInfoPopupXPObjSpaceStreet;
	public Transform autoCookerXPObjSpaceStreet;
	public GameObject grilledSpaceCrabPanPanel;
	public GameObject starSteakPanPanel;
	public GameObject timerObjectSpaceStreet;
	public GameObject timerObjectUnlockInfoPopupSpaceStreet;

	public AutoCookerSpaceStreet()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the ramen street (city 15) automatic oven: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoOvenRamenStreet
{
	public GameObject autoCookerPanelRamenStreet;
	public GameObject GyozaPanPanel;
	public GameObject autoCookerGemCostRamenStreet;
	public GameObject autoCookerOffButtonRamenStreet;
	public GameObject autoCookerOnButtonRamenStreet;
	public Text autoCookerTimerLableRamenStreet;
	public GameObject autoCookerToggleButtonRamenStreet;
	public GameObject autoCookerUnlockButtonRamenStreet;
	public GameObject autoCookerUnlockInfoPopupRamenStreet;
	public Text autoCookerUnlockInfoPopupTimerLableRamenStreet;
	public Transform autoCookerUnlockInfoPopupXPObjRamenStreet;
	public Transform autoCookerXPObjRamenStreet;
	public GameObject timerObjectRamenStreet;
	public GameObject timerObjectUnlockInfoPopupRamenStreet;

	public AutoOvenRamenStreet()
	{
	}
}

/// <summary>
/// Upgrade-menu objects of the taco street (city 16) automatic cooker: its panel in the appliance row,
/// the unlock/toggle buttons, the unlock-info popup, the offer countdown labels and the
/// manual stations the cooker replaces while it runs. Filled in the inspector.
/// </summary>
[Serializable]
public class AutoCookerTaco
{
	public GameObject autoCookerPanelTaco;
	public GameObject autoCookerGemCostTaco;
	public GameObject autoCookerOffButtonTaco;
	public GameObject autoCookerOnButtonTaco;
	public Text autoCookerTimerLableTaco;
	public GameObject autoCookerToggleButtonTaco;
	public GameObject autoCookerUnlockButtonTaco;
	public GameObject autoCookerUnlockInfoPopupTaco;
	public Text autoCookerUnlockInfoPopupTimerLableTaco;
	public Transform autoCookerUnlockInfoPopupXPObjTaco;
	public Transform autoCookerXPObjTaco;
	public GameObject bowlTacoPanel;
	public GameObject hardShellTacoPanel;
	public GameObject timerObjectTaco;
	public GameObject timerObjectUnlockInfoPopupTaco;

	public AutoCookerTaco()
	{
	}
}
