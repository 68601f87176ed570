using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

using UnityEngine.Networking;


using Gamelogic.Extensions;

using UnityEngine.SceneManagement;

public partial class CitySelectionState : MenuState
{
    void ChangeCity(CityStateID cityState)
    {
        // A pending level-up refuses the tap before the back flag is set, so the menu is not left
        // locked.
        if (Global.isPlayerLevelUp)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        // A second tap during the cloud transition returns here without acting again.
        if (MenuSystem.isBackDisabled)
            return;

        if (cityState == CityStateID.NOWHERE)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        // Disable back button to prevent state from changing multiple times
        MenuSystem.isBackDisabled = true;

        HideStatScreen();
        LoadLevelSelectionScreen();
        MenuSystem.instance.CloudStateTransition(CityUILayer.LEVELSELECTION);

        switch (cityState)
        {
            case CityStateID.CITY0:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY1:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY2:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY3:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY4:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY5:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            case CityStateID.CITY6:
            case CityStateID.CITY7:
            case CityStateID.CITY8:
            case CityStateID.CITY9:
            case CityStateID.CITY10:
            case CityStateID.CITY11:
            case CityStateID.CITY12:
            case CityStateID.CITY13:
            case CityStateID.CITY14:
            case CityStateID.CITY15:
            case CityStateID.CITY16:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            // This case is refused before the screen change above.
            case CityStateID.NOWHERE:
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                break;
            default:
                break;
        }
    }

    public void SetStatScreen(int cityID)
    {
        // The heading is updated before the back-disabled check, so it follows the challenge
        // screen even when the tap is ignored.
        if (stats.challangestatScreen.activeSelf)
        {
            stats.statsScreenHeading.gameObject.SetActive(false);
        }
        else
        {
            stats.statsScreenHeading.gameObject.SetActive(true);
        }

        if (MenuSystem.isBackDisabled)
            return;

        if (!Global.citiesUnlocked[cityID])
        {

            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

            return;
        }

        Global.cityID = cityID;
        Global.TempCityID = Global.cityID;
        // Analytics numbers locations from 1, so cityID 3 is reported as 4.
        Global.locationNoForAnalytics = cityID + 1;

        try
        {
            if (Global.cityID > 1)
            {

                // Only cities 2–5 and 7–16 load their images here; cities 0, 1 and 6 skip this
                // step.
                if (Global.cityID == 2 || Global.cityID == 3 || Global.cityID == 4 || Global.cityID == 5
                    || Global.cityID == 7 || Global.cityID == 8 || Global.cityID == 9 || Global.cityID == 10 || Global.cityID == 11 || Global.cityID == 12
                    || Global.cityID == 13 || Global.cityID == 14 || Global.cityID == 15 || Global.cityID == 16)
                {
                    // Stopping the previous download first means only the most recently chosen
                    // city's images keep loading.
                    if (downloadAssetBundleCoroutine != null)
                    {
                        StopCoroutine(downloadAssetBundleCoroutine);
                    }
                    downloadAssetBundleCoroutine = StartCoroutine(Game.instance.LoadCityImages(Global.cityID));
                 
                }

            }
            BundleScript.instance.SeasonalAssetsDownload();
            StartCoroutine(DisplayStatScreen(cityID));
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            StartCoroutine(DisplayStatScreen(cityID));
        }

    }


}
