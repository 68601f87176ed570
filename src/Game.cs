using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game : MonoBehaviour
{

    #region Data

    public string[] bundleURL;
    private static Game _instance;

    public static AssetBundle[] myBundle = new AssetBundle[Global.totalCities];
    public static bool[] isLoaded = new bool[Global.totalBundleSlots];
    public static List<SpriteAsset>[] spriteAsset = new List<SpriteAsset>[Global.totalCities];
    public static Dictionary<string, Sprite>[] spriteDict = new Dictionary<string, Sprite>[Global.totalBundleSlots];

    public GameObject[] gameplayPrefab;
    public GameObject[] exteriorPrefab;

    public bool changeSprite = true;

    /// <summary>
    /// Progress of each city's current request from 0 to 1, summed in CalculateDownloadProgress.
    /// </summary>
    private static float[] downloadProgress = new float[Global.totalBundleSlots];
    private int currentIndex;

    public UnityEngine.UI.Image progressBar;
    public UnityEngine.UI.Text progressText;

    public UnityEngine.UI.Image progressBarAllPatchDownloads;
    public UnityEngine.UI.Text progressTextAllPatchDownloads;

    public static bool makeReturn = false;
    /// <summary>
    /// Set when LoadCityImages starts and cleared once a bundle has loaded.
    /// </summary>
    public static bool isLoadCityImagesRunning = false;
    /// <summary>
    /// Per-city guard read by StartLoadingBundle and cleared by StopLoadingBundle.
    /// </summary>
    public static bool[] isCoroutineRunning = new bool[Global.totalBundleSlots];
    private Coroutine coroutineOnFocus;
    private IEnumerator[] coroutine = new IEnumerator[Global.totalBundleSlots];
    private WWW[] request = new WWW[Global.totalBundleSlots];
    private string[] filePath = new string[] {string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
        string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
        string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
        string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};

    /// <summary>
    /// File name under persistentDataPath for each city. The index matches bundleURL.
    /// </summary>
    public String[] bundleFileName = new[] {
        "assetCity1",
        "assetCity2",
        "assetCity3",
        "assetCity4",
        "assetCity5",
        "assetCity6",
        "assetCity7",
        "assetCity8",
        "assetCity9",
        "assetCity10",
        "assetCity11",
        "assetCity12",
        "assetCity13",
        "assetCity14",
        "assetCity15",
        "assetCity16",
        "assetCity17",
        "assetCity18",
        "assetCity19",
        "assetCity20",
        "assetCity21",
        "assetCity22",
        "assetCity23",
        "assetCity24",
    };

    /// <summary>
    /// Saved version of each city's bundle. A downloaded city whose value differs from
    /// Global.bundleVersion gets downloaded again.
    /// </summary>
    public static int[] bundleVersion = new int[Global.totalCities];
    public static int downloadCounter = 0;
    public static float progressCounter = 0.0f;

    /// <summary>
    /// Comma-terminated list of city indices downloaded successfully since the last
    /// CheckDownloading.
    /// </summary>
    public static string successfullyDownloadedBundleIDOnUpdate = string.Empty;

    #endregion

    #region Data Members

    /// <summary>
    /// Falls back to searching the scene when Awake has not run yet. It is null when no Game
    /// exists.
    /// </summary>
    public static Game instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<Game>();
            }

            return _instance;
        }
    }

    #endregion

    #region Interface

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // The first instance to wake becomes the singleton, and later instances never replace it.
        if (_instance == null)
        {
            _instance = this;
        }

        // These arrays are static and keep their contents across scene loads, so only empty slots
        // are filled and sprites already loaded are kept.
        for (int i = 0; i < spriteAsset.Length; i++)
        {
            if (spriteAsset[i] == null)
                spriteAsset[i] = new List<SpriteAsset>();
        }

        for (int i = 0; i < spriteDict.Length; i++)
        {
            if (spriteDict[i] == null)
                spriteDict[i] = new Dictionary<string, Sprite>();
        }
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
    }

    #endregion

    #region Implementation

    /// <summary>
    /// assets bundle loading
    /// </summary>
    /// <returns>The city images.</returns>
    public IEnumerator LoadCityImages(int index)
    {
        // Re-arms ChangeSprite, which runs its loop only while this flag is true.
        changeSprite = true;
        isLoadCityImagesRunning = true;

        // A bundle already in memory only needs its sprites applied. Otherwise it comes from disk
        // or, for a city not yet downloaded, from the network.
        if (myBundle[index] == null)
        {
            if (Global.citiesDownloaded[index] == false)
            {
                // The focus handler stops and resumes this city, also while it waits offline.
                currentIndex = index;

                // Offline on a first download, the city popup shows its no-internet notice and the
                // coroutine waits below until the connection returns.
                if (MenuSystem.CheckInternetConnection() == false)
                {
                    CitySelectionState.instance.downloadCityPopup.transform.parent.gameObject.SetActive(true);
                    CitySelectionState.instance.downloadCityPopup.SetActive(true);

                    CitySelectionState.instance.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
                    CitySelectionState.instance.CityMapScreenCanvas.SetActive(false);

                    CitySelectionState.instance.OnDownloadCityLoadCityName();

                    CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(true);
                    CitySelectionState.instance.internetDownloadCityPopup.SetActive(false);

                    makeReturn = true;
                }


                // Passes at once when already online. The realtime waits keep working while the
                // time scale is zero.
                yield return new WaitUntil(() => MenuSystem.CheckInternetConnection() == true);

                yield return new WaitForSecondsRealtime(0.1f);

                // Also waits for the agreement check of the connection to finish before the
                // download starts.
                yield return new WaitUntil(() => AgreementChecker.isInternetConnectionChecked == true);
            }
            else
            {
                // Waits one frame so both paths resume on a later frame.
                yield return 0;
            }

            if (Global.citiesDownloaded[index] == false)
            {
                CitySelectionState.instance.downloadCityPopup.transform.parent.gameObject.SetActive(true);
                CitySelectionState.instance.downloadCityPopup.SetActive(true);

                CitySelectionState.instance.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
                CitySelectionState.instance.CityMapScreenCanvas.SetActive(false);

                CitySelectionState.instance.OnDownloadCityLoadCityName();

                CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(false);

                progressBar.fillAmount = 0.0f;

                CitySelectionState.instance.internetDownloadCityPopup.SetActive(true);
            }

            // Starts loading only when the bundle is on disk or the network is reachable, since
            // the connection can drop again during the waits above.
            if (Global.citiesDownloaded[index] == true || MenuSystem.CheckInternetConnection() == true)
            {
                StartLoadingBundle(index);
            }
        }
        else
        {
            StartCoroutine(ShowImage(index));
        }

        // The popup header is only set in city selection. Each city index maps to its own
        // localization key.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            switch (index)
            {
                case 0:
                    {
                        // Arabic text is shaped through ArabicFixer and the header is
                        // right-aligned for right-to-left reading.
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("pastaStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("pastaStreet");
                        }
                        break;
                    }
                case 1:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("pizzaStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("pizzaStreet");
                        }
                        break;
                    }
                case 2:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("texMexStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("texMexStreet");
                        }
                        break;
                    }
                case 3:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("bakerStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("bakerStreet");
                        }
                        break;
                    }
                case 4:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("sandwichStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("sandwichStreet");
                        }
                        break;
                    }
                case 5:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("orientalStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("orientalStreet");
                        }
                        break;
                    }
                case 7:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("breakfastStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("breakfastStreet");
                        }
                        break;
                    }
                case 8:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("waffleStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("waffleStreet");
                        }
                        break;
                    }
                case 9:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("icecreamStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("icecreamStreet");
                        }
                        break;
                    }
                case 10:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("bubbleteaStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("bubbleteaStreet");
                        }
                        break;
                    }
                case 11:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("fishAndChipsStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("fishAndChipsStreet");
                        }
                        break;
                    }
                case 12:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("bratwurststreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("bratwurststreet");
                        }
                        break;
                    }
                case 13:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("tapasStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("tapasStreet");
                        }
                        break;
                    }
                case 14:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("spaceStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("spaceStreet");
                        }
                        break;
                    }
                case 15:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("ramenStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("ramenStreet");
                        }
                        break;
                    }
                case 16:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("tacoStreet"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("tacoStreet");
                        }
                        break;
                    }
                case 17:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city18Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city18Street");
                        }
                        break;
                    }
                case 18:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city19Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city19Street");
                        }
                        break;
                    }
                case 19:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city20Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city20Street");
                        }
                        break;
                    }
                case 20:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city21Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city21Street");
                        }
                        break;
                    }
                case 21:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city22Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city22Street");
                        }
                        break;
                    }
                case 22:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city23Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city23Street");
                        }
                        break;
                    }
                case 23:
                    {
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = ArabicFixer.Fix(Localization.Get("city24Street"), false, false);

                            if (CitySelectionState.instance.downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
                            {
                                CitySelectionState.instance.downloadPopupHeader.alignment = TextAnchor.MiddleRight;
                            }
                        }
                        else
                        {
                            CitySelectionState.instance.downloadPopupHeader.text = Localization.Get("city24Street");
                        }
                        break;
                    }
            }
        }

        yield break;
    }

    /// <summary>
    /// Loads the bundle PlayerPrefs saved version
    /// </summary>
    static void LoadBundleVersions()
    {
        for (int i = 0; i < bundleVersion.Length; i++)
        {
            // A city never saved reads as version 0.
            bundleVersion[i] = PlayerPrefs.GetInt("bundleVersion" + i, 0);
        }
    }

    /// <summary>
    /// Saves the current bundle versions to PlayerPrefs and reloads them
    /// </summary>
    public static void SaveBundleVersionAfterReset()
    {
        // Copies the server versions in as the saved ones, so GetBundleToBeUpdated finds nothing
        // until Global.bundleVersion changes again. Global.bundleVersion needs at least as many
        // entries as bundleVersion.
        for (int i = 0; i < bundleVersion.Length; i++)
        {
            PlayerPrefs.SetInt("bundleVersion" + i, Global.bundleVersion[i]);
        }

        LoadBundleVersions();
    }

    /// <summary>
    /// Saves the bundle PlayerPrefs saved version
    /// </summary>
    /// <param name="index">Index.</param>
	void SaveBundleVersions(int index)
    {
        // PlayerPrefs.SetInt is written to disk only on PlayerPrefs.Save or a normal quit.
        PlayerPrefs.SetInt("bundleVersion" + index, bundleVersion[index]);
    }

    /// <summary>
    /// Downloads the bundle to its file path, or loads it from there if it already exists
    /// </summary>
    /// <returns>The bundle.</returns>
    public IEnumerator LoadBundle(int index)
    {
        // Only the most recently started city is remembered, and that is the one the focus handler
        // stops and resumes.
        currentIndex = index;
        isCoroutineRunning[index] = true;

        // Reloads the saved versions so the comparison after the download uses what is on disk,
        // not a stale copy.
        LoadBundleVersions();

        filePath[index] = Path.Combine(Application.persistentDataPath, bundleFileName[index]);

        // A file on disk for a city not yet marked downloaded is treated as incomplete and
        // deleted, so the download starts over instead of loading a partial bundle.
        if ((int)downloadProgress[index] != 100 && Global.citiesDownloaded[index] == false && File.Exists(filePath[index]))
        {
            File.Delete(filePath[index]);
        }

        if (File.Exists(filePath[index]) == false)
        {
            // Trim removes stray whitespace around the URL before the request is made.
            WWW www = new WWW(bundleURL[index].Trim());
            request[index] = www;
            while (!www.isDone)
            {
                if (progressBar != null && MenuSystem.CheckInternetConnection() == true)
                {
                    // Coming back online after the offline notice swaps back to the progress popup
                    // and starts the bar from zero.
                    if (CitySelectionState.instance.noInternetDownloadCityPopup.activeInHierarchy == true)
                    {
                        CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(false);
                        CitySelectionState.instance.internetDownloadCityPopup.SetActive(true);

                        progressBar.fillAmount = 0.0f;
                    }

                    progressBar.fillAmount = www.progress;
                    downloadProgress[index] = www.progress;

                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        // The progress is truncated to a whole percent. Example: 0.456 is shown as
                        // 45%.
                        progressText.text = ArabicFixer.Fix(string.Format(Localization.Get("progress") + "- {0}%", (int)(progressBar.fillAmount * 100f)), false, false);

                        if (progressText.alignment == TextAnchor.MiddleLeft)
                        {
                            progressText.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        progressText.text = string.Format(Localization.Get("progress") + "- {0}%", (int)(progressBar.fillAmount * 100f));
                    }
                }
                else if (Global.citiesDownloaded[index] == false)
                {
                    CitySelectionState.instance.downloadCityPopup.transform.parent.gameObject.SetActive(true);
                    CitySelectionState.instance.downloadCityPopup.SetActive(true);

                    CitySelectionState.instance.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
                    CitySelectionState.instance.CityMapScreenCanvas.SetActive(false);

                    CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(true);
                    CitySelectionState.instance.internetDownloadCityPopup.SetActive(false);

                    // StopLoadingBundle stops this coroutine too, which takes effect at the next
                    // yield, so the loop does not keep polling while offline.
                    StopLoadingBundle(index);
                }
                else
                {
                    //main menu downloading

                    MainMenuState.instance.assetDownloadingScreen.transform.parent.gameObject.SetActive(true);
                    MainMenuState.instance.assetDownloadingScreen.SetActive(true);

                    MainMenuState.instance.CityMapCanvas.transform.parent.gameObject.SetActive(false);
                    MainMenuState.instance.CityMapCanvas.SetActive(false);

                    MainMenuState.instance.assetDownloadingScreenWithInternet.SetActive(false);
                    MainMenuState.instance.assetDownloadingScreenNoInternet.SetActive(true);

                    StopLoadingBundle(index);
                }

                yield return null;
            }

            // On a failed request, after a second, the offline screens are shown if the
            // connection is gone, and then the download is stopped and started again.
            // StartLoadingBundle can restart it because StopLoadingBundle clears
            // isCoroutineRunning.
            if (string.IsNullOrEmpty(www.error) == false)
            {
                yield return new WaitForSecondsRealtime(1.0f);
                request[index] = null;

                if (MenuSystem.CheckInternetConnection() == false)
                {
                    if (Global.citiesDownloaded[index] == false)
                    {
                        CitySelectionState.instance.downloadCityPopup.transform.parent.gameObject.SetActive(true);
                        CitySelectionState.instance.downloadCityPopup.SetActive(true);

                        CitySelectionState.instance.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
                        CitySelectionState.instance.CityMapScreenCanvas.SetActive(false);

                        CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(true);

                        CitySelectionState.instance.OnDownloadCityLoadCityName();

                        CitySelectionState.instance.internetDownloadCityPopup.SetActive(false);
                    }
                    else
                    {
                        //main menu downloading

                        MainMenuState.instance.assetDownloadingScreen.transform.parent.gameObject.SetActive(true);
                        MainMenuState.instance.assetDownloadingScreen.SetActive(true);

                        MainMenuState.instance.CityMapCanvas.transform.parent.gameObject.SetActive(false);
                        MainMenuState.instance.CityMapCanvas.SetActive(false);

                        MainMenuState.instance.assetDownloadingScreenWithInternet.SetActive(false);
                        MainMenuState.instance.assetDownloadingScreenNoInternet.SetActive(true);

                        StopLoadingBundle(index);
                    }
                }

                StopLoadingBundle(index);

                StartLoadingBundle(index);
            }
            else
            {
                // DisableLoadingBG waits for this counter to reach zero or below before closing
                // the downloading screen.
                downloadCounter--;

                // The new version is saved only after a download without error, so a failed
                // download still shows as outdated on the next check and is fetched again.
                if (bundleVersion[index] != Global.bundleVersion[index])
                {
                    bundleVersion[index] = Global.bundleVersion[index];
                    SaveBundleVersions(index);
                }

                // Appends this city to the comma-terminated list that CheckDownloading reads.
                // Example: finishing city 2 and then city 5 gives "2,5,".
                successfullyDownloadedBundleIDOnUpdate = successfullyDownloadedBundleIDOnUpdate + index + ",";

                if (CitySelectionState.instance.downloadCityPopup.activeSelf == true)
                {
                    CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(false);
                    CitySelectionState.instance.internetDownloadCityPopup.SetActive(true);

                    progressBar.fillAmount = 0.0f;
                }
            }

            if (www.bytes != null)
            {
                byte[] myBytes = www.bytes;
                // The bytes are written to disk and read back. The stored file lets later calls
                // take the else branch below and load the bundle without the network.
                File.WriteAllBytes(filePath[index], myBytes);

                if (File.Exists(filePath[index]))
                {
                    byte[] fileData = File.ReadAllBytes(filePath[index]);
                    myBundle[index] = AssetBundle.LoadFromMemory(fileData);
                }
            }

            if (request[index] == www)
            {
                request[index] = null;
            }
            www.Dispose();
        }
        else
        {
            byte[] fileData = File.ReadAllBytes(filePath[index]);
            Debug.Log("_______index" + index);
            myBundle[index] = AssetBundle.LoadFromMemory(fileData);
        }

        // The city is marked downloaded and saved only once a bundle has actually loaded, so a
        // failed load leaves it to be downloaded again next time.
        if (myBundle[index] != null)
        {
            isLoadCityImagesRunning = false;

            Global.citiesDownloaded[index] = true;

            makeReturn = false;

            Global.SaveCityDetails(); //saving downloaded assetbundle progress

            StartCoroutine(ShowImage(index));
        }
    }

    /// <summary>
    /// Loads every sprite of the bundle once per city. isLoaded keeps later calls from loading them
    /// again, and they only reapply the sprites.
    /// </summary>
    IEnumerator ShowImage(int index)
    {
        if (isLoaded[index] == false)
        {
            // A cached bundle is already set. A download may still be in progress, so this waits
            // for it.
            yield return new WaitUntil(() => myBundle[index] != null);

            AssetBundleRequest myPre = null;
            myPre = myBundle[index].LoadAllAssetsAsync<Sprite>();
            yield return myPre;

            Sprite[] assetObjects = null;
            assetObjects = new Sprite[myPre.allAssets.Length];

            for (int i = 0; i < assetObjects.Length; i++)
            {
                assetObjects[i] = myPre.allAssets[i] as Sprite;

                if (spriteAsset[index].Contains(new SpriteAsset(assetObjects[i].name, assetObjects[i])) == false)
                {
                    spriteAsset[index].Add(new SpriteAsset(assetObjects[i].name, assetObjects[i]));
                }

                // On duplicate sprite names the first sprite found is kept.
                if (spriteDict[index].ContainsKey(assetObjects[i].name) == false)
                {
                    spriteDict[index].Add(assetObjects[i].name, assetObjects[i]);
                }
            }
        }

        isLoaded[index] = true;
        StartCoroutine(ChangeSprite(index));
    }

    /// <summary>
    /// Because changeSprite is cleared after the end of frame, the loop body runs at most once per
    /// call.
    /// </summary>
    public IEnumerator ChangeSprite(int index)
    {
        while (changeSprite == true)
        {
            if (exteriorPrefab != null && exteriorPrefab[index] != null)
            {
                // Inactive children are included so that hidden screens get the new sprites too.
                SpriteBundle[] uiChildren = exteriorPrefab[index].GetComponentsInChildren<SpriteBundle>(true);
                Image[] uiImages = new Image[uiChildren.Length];

                for (int i = 0; i < uiImages.Length; i++)
                {
                    uiImages[i] = uiChildren[i].gameObject.GetComponent<Image>();

                    // Objects whose spriteName is not in the bundle keep the sprite they already
                    // have.
                    if (spriteDict[index].ContainsKey(uiChildren[i].spriteName) == true)
                    {
                        uiImages[i].sprite = spriteDict[index][uiChildren[i].spriteName];
                    }
                }
            }

            if (gameplayPrefab != null && gameplayPrefab[index] != null)
            {
                SpriteBundle[] spriteRendererChildren = gameplayPrefab[index].GetComponentsInChildren<SpriteBundle>(true);
                SpriteRenderer[] spriteRenderers = new SpriteRenderer[spriteRendererChildren.Length];

                for (int i = 0; i < spriteRenderers.Length; i++)
                {
                    spriteRenderers[i] = spriteRendererChildren[i].gameObject.GetComponent<SpriteRenderer>();

                    if (spriteDict[index].ContainsKey(spriteRendererChildren[i].spriteName) == true)
                    {
                        spriteRenderers[i].sprite = spriteDict[index][spriteRendererChildren[i].spriteName];
                    }
                }
            }

            yield return new WaitForEndOfFrame();
            changeSprite = false;
        }
    }

    /// <summary>
    /// Resets a city's download state. It deletes the file at the recorded path, clears the running
    /// flag, stops the saved coroutine and zeroes the progress bar and text.
    /// </summary>
    public void StopLoadingBundle(int index)
    {
        if (File.Exists(filePath[index]))
        {
            File.Delete(filePath[index]);
        }

        isCoroutineRunning[index] = false;

        if (coroutine[index] != null)
        {
            StopCoroutine(coroutine[index]);
        }

        if (request[index] != null)
        {
            request[index].Dispose();
            request[index] = null;
        }

        progressBar.fillAmount = 0.0f;
        downloadProgress[index] = 0.0f;

        if (Global.oldLanguageSelected == "Arabic")
        {
            progressText.text = ArabicFixer.Fix(string.Format(Localization.Get("progress") + "- {0}%", (int)(progressBar.fillAmount * 100f)), false, false);

            if (progressText.alignment == TextAnchor.MiddleLeft)
            {
                progressText.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            progressText.text = string.Format(Localization.Get("progress") + "- {0}%", (int)(progressBar.fillAmount * 100f));
        }
    }

    /// <summary>
    /// The guard prevents two downloads of the same city at once. Earlier state is cleared before
    /// the new coroutine starts.
    /// </summary>
    public void StartLoadingBundle(int index)
    {
        if (isCoroutineRunning[index] == false)
        {
            StopLoadingBundle(index);

            coroutine[index] = null;
            coroutine[index] = LoadBundle(index);
            // The enumerator is saved so StopLoadingBundle can stop exactly this run.
            StartCoroutine(coroutine[index]);
        }
    }

    /// <summary>
    /// Acts only when focus is regained. A pending check is stopped so that quick focus changes
    /// never run two at once.
    /// </summary>
    public void OnApplicationFocus(bool isFocused)
    {
        if (isFocused == false)
        {
            return;
        }

        if (coroutineOnFocus != null)
        {
            StopCoroutine(coroutineOnFocus);
        }

        coroutineOnFocus = StartCoroutine(ApplicationFocusAfterInternetCheck());
    }

    IEnumerator ApplicationFocusAfterInternetCheck()
    {
        // A download interrupted by the app losing focus is stopped and restarted from the
        // beginning below.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState && CitySelectionState.instance.downloadCityPopup.activeSelf == true)
        {
            StopLoadingBundle(currentIndex);
        }

        // Waits a second of real time before checking the connection again.
        yield return new WaitForSecondsRealtime(1.0f);

        if (MenuSystem.CheckInternetConnection() == true)
        {
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState && CitySelectionState.instance.downloadCityPopup.activeSelf == true)
            {
                CitySelectionState.instance.noInternetDownloadCityPopup.SetActive(false);
                CitySelectionState.instance.internetDownloadCityPopup.SetActive(true);

                progressBar.fillAmount = 0.0f;

                StartLoadingBundle(currentIndex);
            }
        }
    }

    /// <summary>
    /// Checks if any asset needs an update
    /// </summary>
    public void CheckDownloading()
    {
        if (MenuSystem.CheckInternetConnection() == true)
        {
            // Progress left from bundles finished in an earlier update round is cleared so they
            // don't count toward the new batch's total.
            if (string.IsNullOrEmpty(successfullyDownloadedBundleIDOnUpdate) == false)
            {
                string[] tempSplitString = successfullyDownloadedBundleIDOnUpdate.Split(',');
                // The list is comma-terminated, so a trailing empty element follows the last ID;
                // stopping at Length - 1 skips it. Example: "2,5," splits into "2", "5", "" and
                // only 2 and 5 are parsed.
                for (int i = 0; i < tempSplitString.Length - 1; i++)
                {
                    int bundleID = int.Parse(tempSplitString[i]);
                    downloadProgress[bundleID] = 0.0f;
                }
            }

            successfullyDownloadedBundleIDOnUpdate = string.Empty;

            string bundleIDString = GetBundleToBeUpdated();

            // This count is the divisor of the overall progress in CalculateDownloadProgress.
            Global.noOfAssetBundleNeedsToBeUpdated = GetNumberOfBundlesToBeUpdated();

            if (string.IsNullOrEmpty(bundleIDString) == false)
            {
                string[] tempSplitString = bundleIDString.Split(',');

                // Each outdated city is reset and downloaded again.
                for (int i = 0; i < tempSplitString.Length - 1; i++)
                {
                    int bundleID = int.Parse(tempSplitString[i]);
                    downloadProgress[bundleID] = 0.0f;

                    StopLoadingBundle(bundleID);
                    StartLoadingBundle(bundleID);
                }

                MainMenuState.instance.assetDownloadingScreen.transform.parent.gameObject.SetActive(true);
                MainMenuState.instance.assetDownloadingScreen.SetActive(true);

                MainMenuState.instance.CityMapCanvas.transform.parent.gameObject.SetActive(false);
                MainMenuState.instance.CityMapCanvas.SetActive(false);

                MainMenuState.instance.assetDownloadingScreenWithInternet.SetActive(true);
                MainMenuState.instance.assetDownloadingScreenNoInternet.SetActive(false);
            }
        }
        else if (downloadCounter > 0)
        {
            //main menu downloading

            MainMenuState.instance.assetDownloadingScreen.transform.parent.gameObject.SetActive(true);
            MainMenuState.instance.assetDownloadingScreen.SetActive(true);

            MainMenuState.instance.CityMapCanvas.transform.parent.gameObject.SetActive(false);
            MainMenuState.instance.CityMapCanvas.SetActive(false);

            MainMenuState.instance.assetDownloadingScreenWithInternet.SetActive(false);
            MainMenuState.instance.assetDownloadingScreenNoInternet.SetActive(true);
        }
    }

    public IEnumerator DisableLoadingBG()
    {
        // Runs once the pending downloads are finished: it hides the downloading screen, unpauses
        // audio and continues with the play action.
        yield return new WaitUntil(() => downloadCounter <= 0);

        MainMenuState.instance.assetDownloadingScreen.transform.parent.gameObject.SetActive(false);
        MainMenuState.instance.assetDownloadingScreen.SetActive(false);

        MainMenuState.instance.CityMapCanvas.transform.parent.gameObject.SetActive(true);
        MainMenuState.instance.CityMapCanvas.SetActive(true);

        AudioListener.pause = false;

        StartCoroutine(MainMenuState.instance.OnClickPlayButton(0.0f));
    }

    /// <summary>
    /// Calculates the download progress
    /// </summary>
    public void CalculateDownloadProgress()
    {
        float totalProgress = 0.0f;

        for (int downloadProgressCounter = 0; downloadProgressCounter < downloadProgress.Length; downloadProgressCounter++)
        {
            totalProgress = totalProgress + downloadProgress[downloadProgressCounter];
        }

        // With nothing to update the bar and text are left as they are, which also avoids dividing
        // by zero.
        if (Global.noOfAssetBundleNeedsToBeUpdated != 0)
        {
            // Every city's progress (0 to 1 each) is summed, not just the ones being updated,
            // which is why CheckDownloading zeroes the entries of the previous batch first.
            // Example: 2 bundles to update at 1.0 and 0.5 give a total of 1.5, a fill of 0.75 and
            // a progressCounter of 75.
            progressCounter = (totalProgress * 100) / Global.noOfAssetBundleNeedsToBeUpdated;

            progressBarAllPatchDownloads.fillAmount = totalProgress / Global.noOfAssetBundleNeedsToBeUpdated;

            if (Global.oldLanguageSelected == "Arabic")
            {
                progressTextAllPatchDownloads.text = ArabicFixer.Fix(string.Format(Localization.Get("progress") + "- {0}%", (int)progressCounter), false, false);

                if (progressTextAllPatchDownloads.alignment == TextAnchor.MiddleLeft)
                {
                    progressTextAllPatchDownloads.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                progressTextAllPatchDownloads.text = string.Format(Localization.Get("progress") + "- {0}%", (int)progressCounter);
            }
        }
    }

    public string GetBundleToBeUpdated()
    {
        string bundleIDString = string.Empty;

        LoadBundleVersions();

        // Only cities already downloaded count as needing an update. Cities never downloaded are
        // fetched when opened. The result is comma-terminated, for example "1,4,".
        for (int i = 0; i < bundleVersion.Length; i++)
        {
            if (bundleVersion[i] != Global.bundleVersion[i] && Global.citiesDownloaded[i] == true)
            {
                bundleIDString = bundleIDString + i + ",";
            }
        }

        return bundleIDString;
    }

    public static int GetNumberOfBundlesToBeUpdated()
    {
        int needsToBeUpdated = 0;

        LoadBundleVersions();

        // Uses the same condition as GetBundleToBeUpdated, so the count and the list agree.
        for (int i = 0; i < bundleVersion.Length; i++)
        {
            if (bundleVersion[i] != Global.bundleVersion[i] && Global.citiesDownloaded[i] == true)
            {
                needsToBeUpdated = needsToBeUpdated + 1;
            }
        }

        return needsToBeUpdated;
    }

    void Update()
    {
        // The overall patch progress is recomputed every frame, but only in the main menu.
        if (MenuSystem.instance.CurrentStateID == StateID.MainMenuState)
        {
            CalculateDownloadProgress();
        }
    }

    #endregion
}
