using UnityEngine;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Sets the upgrade menu for the current city's automatic cooker: locked (panel hidden),
	/// unlocked but not purchased (unlock button), or purchased (toggle showing on or off). It
	/// hides the manual stations the cooker replaces while it runs, then resizes the appliance row
	/// to the visible children. Each city branch repeats the same steps with its own panels and
	/// Global flags. A cityID with no branch leaves the menu untouched.
	/// </summary>
	public  void SetUIForAutoCooker(bool isAutoCookerEnabled)
	{
		// This city uses the panels held directly on this class. Every other city uses the ones
		// held on its own cooker object.
		if (Global.cityID == 0) {
			/* Pasta */
			bool isUnlocked = Global.isAutoCookerUnlockedForPasta;
			autoCookerPanel.SetActive (isUnlocked);
			// activeSelf is the flag just set, so this block runs only when the cooker is
			// unlocked. When it is locked, its buttons are left as they were.
			if (autoCookerPanel.activeSelf == true) {
				// Once purchased, the unlock button gives way to the toggle. Exactly one of the
				// two is shown.
				if (Global.isAutoCookerPurchased == true) {
					autoCookerUnlockButton.SetActive (false);
					autoCookerToggleButton.SetActive (true);

					// Exactly one of the on and off buttons is shown, matching
					// isAutoCookerEnabled.
					if (isAutoCookerEnabled) {
						autoCookerOffButton.SetActive (false);
						autoCookerOnButton.SetActive (true);

					} else {
						autoCookerOffButton.SetActive (true);
						autoCookerOnButton.SetActive (false);
					}

				} else {
					autoCookerUnlockButton.SetActive (true);
					autoCookerToggleButton.SetActive (false);
				}

			}
			// The manual stations follow isAutoCookerEnabled alone, whatever the unlock or
			// purchase state. They are hidden while the cooker runs and shown otherwise.
			if (isAutoCookerEnabled) {
				redSaucePanPanel.SetActive (false);
				whiteSaucePanPanel.SetActive (false);

			} else {
				redSaucePanPanel.SetActive (true);
				whiteSaucePanPanel.SetActive (true);
			}


			// This count must come after the SetActive calls above so that it reflects the state
			// just chosen. It uses activeSelf, so it counts each child's own flag even while a
			// parent is inactive. The cooker panel is counted too when it is unlocked.
			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			// Moving the panel to the end doesn't change the count above. It only keeps the
			// automatic cooker after the cooking stations in the row.
			autoCookerPanel.transform.SetAsLastSibling ();
			// This counts every child that is not counted as active, including the cooker panel
			// when it is locked.
			int inactiveElements = count - activeElements;
			// colWidth / 2 is integer division, so each hidden child moves the row by 105 units
			// from the stored appliancesGridPos.x. For example, with 5 children of which 3 are
			// active, inactiveElements is 2 and x becomes appliancesGridPos.x - 210. Because the
			// start is appliancesGridPos.x and not the current position, repeated calls don't add
			// up.
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			// height is used as the row's horizontal size: 210 per active child. For example, 3
			// active children give 630, and an empty grid gives 0.
			float height = activeElements * colWidth;
			// Only the first component changes with the item count. The second is always 300.
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			// The size is recalculated on every call, but the row is moved only when a toggle
			// click set isToggleClicked. The flag is then cleared, so each click moves the row
			// once.
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				// This is cleared here so that a later call not caused by a click keeps the row
				// where it is.
				isToggleClicked = false;
			}

		} else if (Global.cityID == 2) {
			/* Tex mex */
			bool isTexMexAutoCookerUnlock = Global.isAutoCookerUnlockedForMaxicon;
			// Same steps as the pasta branch, but three stations are replaced.
			autoCookerTexMex.autoCookerPanelTexMex.SetActive (isTexMexAutoCookerUnlock);
			if (autoCookerTexMex.autoCookerPanelTexMex.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForMaxicon == true) {

					autoCookerTexMex.autoCookerUnlockButtonTexMex.SetActive (false);
					autoCookerTexMex.autoCookerToggleButtonTexMex.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerTexMex.autoCookerOffButtonTexMex.SetActive (false);
						autoCookerTexMex.autoCookerOnButtonTexMex.SetActive (true);

					} else {
						autoCookerTexMex.autoCookerOffButtonTexMex.SetActive (true);
						autoCookerTexMex.autoCookerOnButtonTexMex.SetActive (false);
					}

				} 
				else {
					autoCookerTexMex.autoCookerUnlockButtonTexMex.SetActive (true);
					autoCookerTexMex.autoCookerToggleButtonTexMex.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				autoCookerTexMex.quesadillaPanPanel.SetActive (false);
				autoCookerTexMex.chickenSteakPanPanel.SetActive (false);
				autoCookerTexMex.chimichangaPanPanel.SetActive (false);

			} else {
				autoCookerTexMex.quesadillaPanPanel.SetActive (true);
				autoCookerTexMex.chickenSteakPanPanel.SetActive (true);
				autoCookerTexMex.chimichangaPanPanel.SetActive (true);
			}


			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerTexMex.autoCookerPanelTexMex.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				// Same one-time move as in the pasta branch, for the shared appliancesGrid.
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}


		} else if (Global.cityID == 5) {
			/* Asian Cafe*/
			bool isAsianAutoCookerUnlock = Global.isAutoCookerUnlockedForAsian;
			autoCookerAsian.autoCookerPanelAsian.SetActive (isAsianAutoCookerUnlock);
			if (autoCookerAsian.autoCookerPanelAsian.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForAsian == true) {

					autoCookerAsian.autoCookerUnlockButtonAsian.SetActive (false);
					autoCookerAsian.autoCookerToggleButtonAsian.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerAsian.autoCookerOffButtonAsian.SetActive (false);
						autoCookerAsian.autoCookerOnButtonAsian.SetActive (true);

					} else {
						autoCookerAsian.autoCookerOffButtonAsian.SetActive (true);
						autoCookerAsian.autoCookerOnButtonAsian.SetActive (false);
					}

				} else {
					autoCookerAsian.autoCookerUnlockButtonAsian.SetActive (true);
					autoCookerAsian.autoCookerToggleButtonAsian.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				autoCookerAsian.tofuPanPanel.SetActive (false);
				autoCookerAsian.fishPanPanel.SetActive (false);
				autoCookerAsian.steakPanPanel.SetActive (false);
			} else {
				autoCookerAsian.tofuPanPanel.SetActive (true);
				autoCookerAsian.fishPanPanel.SetActive (true);
				autoCookerAsian.steakPanPanel.SetActive (true);
			}



			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerAsian.autoCookerPanelAsian.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}

		} else if (Global.cityID == 6) {
			/* BBQ city */


			bool isOvenAutoAddUnlocked = Global.isAutoOvenUnlockedForBBQ;
			// This city has an automatic oven, with its own unlock and purchase flags. The steps
			// are the same as for the cookers.
			autoOvenBBQ.autoOvenPanel.SetActive (isOvenAutoAddUnlocked);
			if (autoOvenBBQ.autoOvenPanel.activeSelf == true) {

				if (Global.isAutoOvenPurchasedForBBQ == true) {
					autoOvenBBQ.autoOvenUnlockButtonBBQ.SetActive (false);
					autoOvenBBQ.autoOvenToggleButtonBBQ.SetActive (true);

					if (isAutoCookerEnabled) {
						autoOvenBBQ.autoOvenOffButtonBBQ.SetActive (false);
						autoOvenBBQ.autoOvenOnButtonBBQ.SetActive (true);

					} else {
						autoOvenBBQ.autoOvenOffButtonBBQ.SetActive (true);
						autoOvenBBQ.autoOvenOnButtonBBQ.SetActive (false);
					}

				} else {
					autoOvenBBQ.autoOvenUnlockButtonBBQ.SetActive (true);
					autoOvenBBQ.autoOvenToggleButtonBBQ.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// Only one station is replaced here, so the row shrinks by a single column.
				autoOvenBBQ.macNCheeseOvenPanel.SetActive (false);

			} else {
				autoOvenBBQ.macNCheeseOvenPanel.SetActive (true);
			}


			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			// This panel goes after the oven panel it replaces, so the row order matches the other
			// cities.
			autoOvenBBQ.autoOvenPanel.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}


		} else if (Global.cityID == 7) {
			/* BreakFast city */
			bool breakFastAutoCookerUnlock = Global.isAutoCookerUnlockedForBreakFast;
			autoCookerBreakFast.autoCookerPanelBreakFast.SetActive (breakFastAutoCookerUnlock);
			if (autoCookerBreakFast.autoCookerPanelBreakFast.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForBreakFast == true) {

					autoCookerBreakFast.autoCookerUnlockButtonBreakFast.SetActive (false);
					autoCookerBreakFast.autoCookerToggleButtonBreakFast.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerBreakFast.autoCookerOffButtonBreakFast.SetActive (false);
						autoCookerBreakFast.autoCookerOnButtonBreakFast.SetActive (true);

					} else {
						autoCookerBreakFast.autoCookerOffButtonBreakFast.SetActive (true);
						autoCookerBreakFast.autoCookerOnButtonBreakFast.SetActive (false);
					}

				} else {
					autoCookerBreakFast.autoCookerUnlockButtonBreakFast.SetActive (true);
					autoCookerBreakFast.autoCookerToggleButtonBreakFast.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				autoCookerBreakFast.eggPanPanel.SetActive (false);
				autoCookerBreakFast.baconPanPanel.SetActive (false);
				autoCookerBreakFast.sausagePanPanel.SetActive (false);

			} else {
				autoCookerBreakFast.eggPanPanel.SetActive (true);
				autoCookerBreakFast.baconPanPanel.SetActive (true);
				autoCookerBreakFast.sausagePanPanel.SetActive (true);
			}



			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerBreakFast.autoCookerPanelBreakFast.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}


		} else if (Global.cityID == 9) {
			/* Ice Cream city  */

			bool iceCreamAutoCookerUnlock = Global.isAutoCookerUnlockedForIceCream;
			autoCookerIceCream.autoCookerPanelIceCream.SetActive (iceCreamAutoCookerUnlock);
			if (autoCookerIceCream.autoCookerPanelIceCream.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForIceCream == true) {

					autoCookerIceCream.autoCookerUnlockButtonIceCream.SetActive (false);
					autoCookerIceCream.autoCookerToggleButtonIceCream.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerIceCream.autoCookerOffButtonIceCream.SetActive (false);
						autoCookerIceCream.autoCookerOnButtonIceCream.SetActive (true);

					} else {
						autoCookerIceCream.autoCookerOffButtonIceCream.SetActive (true);
						autoCookerIceCream.autoCookerOnButtonIceCream.SetActive (false);
					}

				} else {
					autoCookerIceCream.autoCookerUnlockButtonIceCream.SetActive (true);
					autoCookerIceCream.autoCookerToggleButtonIceCream.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// A single station is replaced, and hiding it removes one column from the row.
				autoCookerIceCream.iceCreamPanel.SetActive (false);

			} else {
				autoCookerIceCream.iceCreamPanel.SetActive (true);
			}



			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerIceCream.autoCookerPanelIceCream.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}


		} else if (Global.cityID == 10) {
			/* BubbleTea city  */

			bool bubbleTeaAutoCookerUnlock = Global.isAutoCookerUnlockedForBubbleTea;
			autoCookerBubbleTea.autoCookerPanelBubbleTea.SetActive (bubbleTeaAutoCookerUnlock);
			if (autoCookerBubbleTea.autoCookerPanelBubbleTea.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForBubbleTea == true) {

					autoCookerBubbleTea.autoCookerUnlockButtonBubbleTea.SetActive (false);
					autoCookerBubbleTea.autoCookerToggleButtonBubbleTea.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerBubbleTea.autoCookerOffButtonBubbleTea.SetActive (false);
						autoCookerBubbleTea.autoCookerOnButtonBubbleTea.SetActive (true);

					} else {
						autoCookerBubbleTea.autoCookerOffButtonBubbleTea.SetActive (true);
						autoCookerBubbleTea.autoCookerOnButtonBubbleTea.SetActive (false);
					}

				} else {
					autoCookerBubbleTea.autoCookerUnlockButtonBubbleTea.SetActive (true);
					autoCookerBubbleTea.autoCookerToggleButtonBubbleTea.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// A single station is replaced while the cooker runs.
				autoCookerBubbleTea.bobaSteamerPanel.SetActive (false);

			} else {
				autoCookerBubbleTea.bobaSteamerPanel.SetActive (true);
			}




			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerBubbleTea.autoCookerPanelBubbleTea.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}


		} else if (Global.cityID == 12) {
			/* Alpine city */

			bool alpineAutoCookerUnlock = Global.isAutoCookerUnlockedForAlpine;
			autoCookerAlpine.autoCookerPanelAlpine.SetActive (alpineAutoCookerUnlock);
			if (autoCookerAlpine.autoCookerPanelAlpine.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForAlpine == true) {

					autoCookerAlpine.autoCookerUnlockButtonAlpine.SetActive (false);
					autoCookerAlpine.autoCookerToggleButtonAlpine.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerAlpine.autoCookerOffButtonAlpine.SetActive (false);
						autoCookerAlpine.autoCookerOnButtonAlpine.SetActive (true);

					} else {
						autoCookerAlpine.autoCookerOffButtonAlpine.SetActive (true);
						autoCookerAlpine.autoCookerOnButtonAlpine.SetActive (false);
					}

				} else {
					autoCookerAlpine.autoCookerUnlockButtonAlpine.SetActive (true);
					autoCookerAlpine.autoCookerToggleButtonAlpine.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// A single station is replaced while the cooker runs.
				autoCookerAlpine.sausageMakerPanel.SetActive (false);

			} else {
				autoCookerAlpine.sausageMakerPanel.SetActive (true);
			}


			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerAlpine.autoCookerPanelAlpine.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}



		} else if (Global.cityID == 13) {
			/* Tapas city */

			bool TapasAutoCookerUnlock = Global.isAutoCookerUnlockedForTapas;
			autoCookerTapas.autoCookerPanelTapas.SetActive (TapasAutoCookerUnlock);
			if (autoCookerTapas.autoCookerPanelTapas.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForTapas == true) {

					autoCookerTapas.autoCookerUnlockButtonTapas.SetActive (false);
					autoCookerTapas.autoCookerToggleButtonTapas.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerTapas.autoCookerOffButtonTapas.SetActive (false);
						autoCookerTapas.autoCookerOnButtonTapas.SetActive (true);

					} else {
						autoCookerTapas.autoCookerOffButtonTapas.SetActive (true);
						autoCookerTapas.autoCookerOnButtonTapas.SetActive (false);
					}

				} else {
					autoCookerTapas.autoCookerUnlockButtonTapas.SetActive (true);
					autoCookerTapas.autoCookerToggleButtonTapas.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// A single station is replaced while the cooker runs.
				autoCookerTapas.croquetteMakerPanel.SetActive (false);

			} else {
				autoCookerTapas.croquetteMakerPanel.SetActive (true);
			}



			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerTapas.autoCookerPanelTapas.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}



		} else if (Global.cityID == 14) {
			/* Space Street City */


			bool spaceStreetAutoCookerUnlock = Global.isAutoCookerUnlockedForSpaceStreet;
			autoCookerSpaceStreet.autoCookerPanelSpaceStreet.SetActive (spaceStreetAutoCookerUnlock);
			if (autoCookerSpaceStreet.autoCookerPanelSpaceStreet.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForSpaceStreet == true) {

					autoCookerSpaceStreet.autoCookerUnlockButtonSpaceStreet.SetActive (false);
					autoCookerSpaceStreet.autoCookerToggleButtonSpaceStreet.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerSpaceStreet.autoCookerOffButtonSpaceStreet.SetActive (false);
						autoCookerSpaceStreet.autoCookerOnButtonSpaceStreet.SetActive (true);

					} else {
						autoCookerSpaceStreet.autoCookerOffButtonSpaceStreet.SetActive (true);
						autoCookerSpaceStreet.autoCookerOnButtonSpaceStreet.SetActive (false);
					}

				} else {
					autoCookerSpaceStreet.autoCookerUnlockButtonSpaceStreet.SetActive (true);
					autoCookerSpaceStreet.autoCookerToggleButtonSpaceStreet.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// Three stations are replaced, as in the other three-station cities.
				autoCookerSpaceStreet.starSteakPanPanel.SetActive (false);
				autoCookerSpaceStreet.grilledSpaceCrabPanPanel.SetActive (false);
				autoCookerSpaceStreet.astroBurritoPanPanel.SetActive (false);

			} else {
				autoCookerSpaceStreet.starSteakPanPanel.SetActive (true);
				autoCookerSpaceStreet.grilledSpaceCrabPanPanel.SetActive (true);
				autoCookerSpaceStreet.astroBurritoPanPanel.SetActive (true);
			}


			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerSpaceStreet.autoCookerPanelSpaceStreet.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}



		} else if (Global.cityID == 15) {
			/* ramen Street City */

			bool ramenStreetAutoCookerUnlock = Global.isAutoOvenUnlockedForRamenStreet;
			// The panel fields carry cooker names but the unlock flag is an oven flag. The unlock
			// and purchase flags for this city are read separately below.
			autoOvenRamenStreet.autoCookerPanelRamenStreet.SetActive (ramenStreetAutoCookerUnlock);
			if (autoOvenRamenStreet.autoCookerPanelRamenStreet.activeSelf == true) {

				if (Global.isAutoOvenPurchasedForRamen == true) {

					autoOvenRamenStreet.autoCookerUnlockButtonRamenStreet.SetActive (false);
					autoOvenRamenStreet.autoCookerToggleButtonRamenStreet.SetActive (true);

					if (isAutoCookerEnabled) {
						autoOvenRamenStreet.autoCookerOffButtonRamenStreet.SetActive (false);
						autoOvenRamenStreet.autoCookerOnButtonRamenStreet.SetActive (true);

					} else {
						autoOvenRamenStreet.autoCookerOffButtonRamenStreet.SetActive (true);
						autoOvenRamenStreet.autoCookerOnButtonRamenStreet.SetActive (false);
					}

				} else {
					autoOvenRamenStreet.autoCookerUnlockButtonRamenStreet.SetActive (true);
					autoOvenRamenStreet.autoCookerToggleButtonRamenStreet.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// A single station is replaced while the cooker runs.
				autoOvenRamenStreet.GyozaPanPanel.SetActive (false);

			} else {
				autoOvenRamenStreet.GyozaPanPanel.SetActive (true);
			}





			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoOvenRamenStreet.autoCookerPanelRamenStreet.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}



		} else if (Global.cityID == 16) {
			/* Taco Street City */

			bool TacoStreetAutoCookerUnlock = Global.isAutoCookerUnlockedForTaco;
			autoCookerTacoStreet.autoCookerPanelTaco.SetActive (TacoStreetAutoCookerUnlock);
			if (autoCookerTacoStreet.autoCookerPanelTaco.activeSelf == true) {

				if (Global.isAutoCookerPurchasedForTaco == true) {

					autoCookerTacoStreet.autoCookerUnlockButtonTaco.SetActive (false);
					autoCookerTacoStreet.autoCookerToggleButtonTaco.SetActive (true);

					if (isAutoCookerEnabled) {
						autoCookerTacoStreet.autoCookerOffButtonTaco.SetActive (false);
						autoCookerTacoStreet.autoCookerOnButtonTaco.SetActive (true);

					} else {
						autoCookerTacoStreet.autoCookerOffButtonTaco.SetActive (true);
						autoCookerTacoStreet.autoCookerOnButtonTaco.SetActive (false);
					}

				} else {
					autoCookerTacoStreet.autoCookerUnlockButtonTaco.SetActive (true);
					autoCookerTacoStreet.autoCookerToggleButtonTaco.SetActive (false);
				}

			}
			if (isAutoCookerEnabled) {
				// Two stations are replaced, so the row loses two columns while the cooker runs.
				autoCookerTacoStreet.bowlTacoPanel.SetActive (false);
				autoCookerTacoStreet.hardShellTacoPanel.SetActive (false);

			} else {
				autoCookerTacoStreet.bowlTacoPanel.SetActive (true);
				autoCookerTacoStreet.hardShellTacoPanel.SetActive (true);
			}





			int activeElements = 0;
			int colWidth = 210;

			int count = appliancesGrid.transform.childCount;
			for (int i = 0; i < count; ++i) {
				if (appliancesGrid.transform.GetChild (i).gameObject.activeSelf == true) {
					activeElements++;

				}
			}

			autoCookerTacoStreet.autoCookerPanelTaco.transform.SetAsLastSibling ();
			int inactiveElements = count - activeElements;
			float width = appliancesGridPos.x - inactiveElements * (colWidth / 2);
			float height = activeElements * colWidth;
			appliancesGrid.sizeDelta = new Vector2 (height, 300);
			if (isToggleClicked) {
				appliancesGrid.localPosition = new Vector3 (width, appliancesGrid.localPosition.y, appliancesGrid.localPosition.z);
				isToggleClicked = false;
			}


		}
	}


}
