using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Decides the wheel outcome and the stake-based amount, drives the lights and title text, and
/// credits the prize after a delay.
/// </summary>
public class SlotMachine : MonoBehaviour {

	public Vector3 cellSize = new Vector3 (1.6f, 2.2f, 1f);
	public Vector3 cellScale = new Vector3 (1.4f, 1f, 1.4f);

	private int totalLine = 3;
	private int totalCell = 6;
	private int lanes = 3;

	private int bet = 1;

	public GameObject cellItemPrefab;

	private Transform[] lines;
    private Line[] lineList;
	public Tile[] items;

	[HideInInspector] public bool	isInput = true;

    public AudioSource spinSound;
    public AudioSource stopSound;
    public AudioSource cashSound;

    public Sprite[] buttonOnImages;
    public Sprite[] buttonOffImages;

    public Image[] buttonImages;

    private int betIndex = 0;

    public static bool isFirstThreeSpins;
    private int totalSymbols;
    private int scatterIndex;
    private int wildIndex;
    private int totalFreeSpins = 0;

    public ComboType comboType;


    public GameObject rewardAnimation;
    public Animator[] arrowLights;
    public Animator[] slotMachineSideLights;
    public Image[] slotMachineSideLightImages;

    public Text rewardAmount;

    public GameObject slotMachineTitleLight;
    public Text slotMachineTitleText;

    public GameObject coinTargetTransform;
    public GameObject gemTargetTransform;
    public Image[] rewardAnimationSprite;
    public Sprite[] spriteForReward;


    public Color defaultTitleTextColor;
    public Color winnerTitleTextColor;

    public GameObject buttonGlowAnimator;

    public Animator gemAnimator;
    public Animator coinAnimator;

    /// <summary>
    /// Each row sums to 100 and gives percent chances in this order: no prize, coin chains 1-3,
    /// then gem chains 1-3. zeroDropValue always gives no prize.
    /// </summary>
    private float[] defaultValue = new float[] { 89.44F, 7.17F, 2.64F, 0.25F, 0.25F, 0.15F, 0.10F };
    private float[] zeroDropValue = new float[] { 100, 0F, 0F, 0F, 0F, 0F, 0F };
    private float[] easyDropValue = new float[] { 86F, 9.50F, 3.50F, 0.25F, 0.5f, 0.15F, 0.10F };

    private DropType dropType;
    private float range;

    private int noOfSpins;
    private int coinsUsed;
    private int noOfNoCombos;

    private float noComboRange;
    private float singleChainRange;
    private float doubleChainRange;
    private float tripleChainRange;
    private float singleGemRange;
    private float doubleGemRange;
    private float tripleGemeRange;

    /// <summary>
    /// The table is chosen by slotMachineButtonIndex (0, 1, 2) and the entry by chain length. For
    /// example, index 1 with a double coin chain pays 400.
    /// </summary>
    private int[] coinsTobeRewardedFor100 = new int[] { 150, 200, 250 };
    private int[] coinsTobeRewardedFor200 = new int[] { 250, 400, 600 };
    private int[] coinsTobeRewardedFor300 = new int[] { 600, 1000, 1500 };

    private int[] gemsTobeRewardedFor100 = new int[] { 2, 5, 8 };
    private int[] gemsTobeRewardedFor200 = new int[] { 8, 12, 15 };
    private int[] gemsTobeRewardedFor300 = new int[] { 15, 20, 25 };

    private int coinsToReward;
    private int gemsToReward;

    private bool isCoinReward;

    public SlotMachineState slotMachineState;
    public RandomRewardPosition randomRewardPosition;

    private void Start()
    {
        isInput = true;
        // Arabic text is reshaped, and a left-aligned title is flipped to right alignment. Other
        // alignments are kept.
        if (Global.oldLanguageSelected == "Arabic")
        {
            slotMachineTitleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("spin"));
            if (slotMachineTitleText.alignment == TextAnchor.MiddleLeft)
            {
                slotMachineTitleText.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            slotMachineTitleText.text = Localization.Get("spin");
        }

    }
  
    private void OnEnable()
    {
        if (Global.oldLanguageSelected == "Arabic")
        {
            slotMachineTitleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("spin"));
            if (slotMachineTitleText.alignment == TextAnchor.MiddleLeft)
            {
                slotMachineTitleText.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            slotMachineTitleText.text = Localization.Get("spin");
        }

        

    }

   /// <summary>
   /// range is a roll in [0, 100], checked against cumulative thresholds. With defaultValue, up to
   /// 89.44 gives no prize, up to 96.61 a single coin chain, up to 99.25 a double, then 99.50,
   /// 99.75, 99.90 and 100.00 for the rest.
   /// </summary>
   public void SetComboType(float range)
   {
        

        if (range <= noComboRange)
        {
            comboType = ComboType.NoCombo;
        }
        else if (range <= noComboRange + singleChainRange && range >= noComboRange)
        {
            comboType = ComboType.SingleCoinChain;
        }
        else if (range <= noComboRange + singleChainRange + doubleChainRange && range >= noComboRange)
        {
            comboType = ComboType.DoubleCoinChain;
        }
        else if (range <= noComboRange + singleChainRange + doubleChainRange + tripleChainRange && range >= noComboRange)
        {
            comboType = ComboType.TripleCoinChain;
        }
        else if (range <= noComboRange + singleChainRange + doubleChainRange + tripleChainRange + singleGemRange && range > noComboRange)
        {
            comboType = ComboType.SingleGemChain;
        }
        else if (range <= noComboRange + singleChainRange + doubleChainRange + tripleChainRange + singleGemRange + doubleGemRange && range > noComboRange)
        {
            comboType = ComboType.DoubleGemChain;
        }
        else if (range <= noComboRange + singleChainRange + doubleChainRange + tripleChainRange + singleGemRange + doubleGemRange + tripleGemeRange && range > noComboRange)
        {
            comboType = ComboType.TripleGemChain;
        }
        
        // If no bucket matches, comboType keeps its previous value. This happens while all ranges
        // are still zero before SetDropType first runs.
        SetReward(comboType);
    }

    /// <summary>
    /// Chooses the odds table for later rolls. The blocks run in order and a later match overwrites
    /// an earlier one, so the multiple-of-10 rule wins.
    /// </summary>
    private void SetDropType()
    {
        // On a multiple of 3 with isFirstThreeSpins set, fewer than 2 misses forces a miss;
        // otherwise easy odds apply.
        if (noOfSpins % 3 == 0 && isFirstThreeSpins)
        {
            if (noOfNoCombos < 2)
            {
                dropType = DropType.ZERODROP;
            }
            else
            {
                dropType = DropType.EASYDROP;
            }

        }
        // Setting isFirstThreeSpins here only affects later calls, because the block above has
        // already been checked.
        if (noOfSpins == 3 && !isFirstThreeSpins)
        {
            if (noOfNoCombos == 1)
            {
                dropType = DropType.ZERODROP;
            }
            else
            {
                dropType = DropType.DEFAULTDROP;
                noOfSpins = 0;
                isFirstThreeSpins = true;
            }
        }
        // At 10, 20 and so on, fewer than 8 misses forces a miss; otherwise easy odds apply.
        if (noOfSpins % 10 == 0 && noOfSpins >= 10)
        {
            if(noOfNoCombos < 8)
            {
                dropType = DropType.ZERODROP;
            }
            else
            {
                dropType = DropType.EASYDROP;
            }
        }

        SetProbabilityValues();
    }

    private void SetProbabilityValues()
    {
        if (dropType == DropType.DEFAULTDROP)
        {
            noComboRange = defaultValue[0];
            singleChainRange = defaultValue[1];
            doubleChainRange = defaultValue[2];
            tripleChainRange = defaultValue[3];
            singleGemRange = defaultValue[4];
            doubleGemRange = defaultValue[5];
            tripleGemeRange = defaultValue[6];
        }
        else if (dropType == DropType.EASYDROP)
        {
            noComboRange = easyDropValue[0];
            singleChainRange = easyDropValue[1];
            doubleChainRange = easyDropValue[2];
            tripleChainRange = easyDropValue[3];
            singleGemRange = easyDropValue[4];
            doubleGemRange = easyDropValue[5];
            tripleGemeRange = easyDropValue[6];
        }
        else if (dropType == DropType.ZERODROP)
        {
            noComboRange = zeroDropValue[0];
            singleChainRange = zeroDropValue[1];
            doubleChainRange = zeroDropValue[2];
            tripleChainRange = zeroDropValue[3];
            singleGemRange = zeroDropValue[4];
            doubleGemRange = zeroDropValue[5];
            tripleGemeRange = zeroDropValue[6];
        }
    }


    private void SetIndexOfNoCombo()
    {

        // The int overload excludes the max, so the result is 1..27 and sector 28 is never a miss
        // target. indexAngle is 1-based and indexes is 0-based, hence random - 1.
        int random = Random.Range(1, 28);

        if (!randomRewardPosition.indexes.Contains(random - 1))
        {
            FortuneWheelManager.indexAngle = random;
        }
        else
        {
            // Re-rolls until the sector is not a prize slot. At most 8 of the 27 candidates are
            // blocked.
            SetIndexOfNoCombo();
        }

    }

    /// <summary>
    /// Aims the wheel at this combo's sector and sets the amount for the current stake. Both
    /// amounts are zeroed first so only one currency pays out. Callers set comboType.
    /// </summary>
    public void SetReward(ComboType combo)
    {
        
        coinsToReward = 0;
        gemsToReward = 0;
        switch (combo)
        {
            case ComboType.NoCombo:

                SetIndexOfNoCombo();
                // Counted before SetDropType so the odds change includes this miss.
                noOfNoCombos++;
                SetDropType();               
                break;

            case ComboType.SingleCoinChain:

                for (int i = 0; i < randomRewardPosition.rewardImageList.Count; i++)
                {
                    // The image's GameObject name is parsed as the 1-based sector; int.Parse
                    // throws if it is not numeric. If no image has this sprite, indexAngle keeps
                    // its last value.
                    if (randomRewardPosition.rewardImageList[i].GetComponent<Image>().sprite.name.Equals("Coin_1"))
                    {
                        FortuneWheelManager.indexAngle = int.Parse(randomRewardPosition.rewardImageList[i].name);
                        break;
                    }
                }

                // A button index outside 0-2 leaves the reward at 0.
                switch (slotMachineState.slotMachineButtonIndex)
                {
                    case 0:
                        coinsToReward = coinsTobeRewardedFor100[0];
                        break;
                    case 1:
                        coinsToReward = coinsTobeRewardedFor200[0];
                        break;
                    case 2:
                        coinsToReward = coinsTobeRewardedFor300[0];
                        break;
                }

                break;
            case ComboType.DoubleCoinChain:

                for (int i = 0; i < randomRewardPosition.rewardImageList.Count; i++)
                {
                    if (randomRewardPosition.rewardImageList[i].GetComponent<Image>().sprite.name.Equals("Coin_2"))
                    {
                        FortuneWheelManager.indexAngle = int.Parse(randomRewardPosition.rewardImageList[i].name);
                        break;
                    }
                }


                switch (slotMachineState.slotMachineButtonIndex)
                {
                    case 0:
                        coinsToReward = coinsTobeRewardedFor100[1];
                        break;
                    case 1:
                        coinsToReward = coinsTobeRewardedFor200[1];
                        break;
                    case 2:
                        coinsToReward = coinsTobeRewardedFor300[1];
                        break;
                }

                break;
            case ComboType.TripleCoinChain:

                for (int i = 0; i < randomRewardPosition.rewardImageList.Count; i++)
                {
                    if (randomRewardPosition.rewardImageList[i].GetComponent<Image>().sprite.name.Equals("Coin_3"))
                    {
                        FortuneWheelManager.indexAngle = int.Parse(randomRewardPosition.rewardImageList[i].name);
                        break;
                    }
                }


                switch (slotMachineState.slotMachineButtonIndex)
                {
                    case 0:
                        coinsToReward = coinsTobeRewardedFor100[2];
                        break;
                    case 1:
                        coinsToReward = coinsTobeRewardedFor200[2];
                        break;
                    case 2:
                        coinsToReward = coinsTobeRewardedFor300[2];
                        break;
                }

                break;

            case ComboType.SingleGemChain:

                for (int i = 0; i < randomRewardPosition.rewardImageList.Count; i++)
                {
                    if (randomRewardPosition.rewardImageList[i].GetComponent<Image>().sprite.name.Equals("Gems_1"))
                    {
                        FortuneWheelManager.indexAngle = int.Parse(randomRewardPosition.rewardImageList[i].name);
                        break;
                    }
                }


                switch (slotMachineState.slotMachineButtonIndex)
                {
                    case 0:
                        gemsToReward = gemsTobeRewardedFor100[0];
                        break;
                    case 1:
                        gemsToReward = gemsTobeRewardedFor200[0];
                        break;
                    case 2:
                        gemsToReward = gemsTobeRewardedFor300[0];
                        break;
                }

                break;
            case ComboType.DoubleGemChain:

                for (int i = 0; i < randomRewardPosition.rewardImageList.Count; i++)
                {
                    if (randomRewardPosition.rewardImageList[i].GetComponent<Image>().sprite.name.Equals("Gems_2"))
                    {
                        FortuneWheelManager.indexAngle = int.Parse(randomRewardPosition.rewardImageList[i].name);
                        break;
                    }
                }

                switch (slotMachineState.slotMachineButtonIndex)
                {
                    case 0:
                        gemsToReward = gemsTobeRewardedFor100[1];
                        break;
                    case 1:
                        gemsToReward = gemsTobeRewardedFor200[1];
                        break;
                    case 2:
                        gemsToReward = gemsTobeRewardedFor300[1];
                        break;
                }

                break;
            case ComboType.TripleGemChain:

                for (int i = 0; i < randomRewardPosition.rewardImageList.Count; i++)
                {
                    if (randomRewardPosition.rewardImageList[i].GetComponent<Image>().sprite.name.Equals("Gems_3"))
                    {
                        FortuneWheelManager.indexAngle = int.Parse(randomRewardPosition.rewardImageList[i].name);
                        break;
                    }
                }


                switch (slotMachineState.slotMachineButtonIndex)
                {
                    case 0:
                        gemsToReward = gemsTobeRewardedFor100[2];
                        break;
                    case 1:
                        gemsToReward = gemsTobeRewardedFor200[2];
                        break;
                    case 2:
                        gemsToReward = gemsTobeRewardedFor300[2];
                        break;
                }

                break;

        }

    }

    /// <summary>
    /// Lines sit at x = -3.5, 0 and 3.5. Cell j sits at y = j * 2.2 - 4.4, so cell 2 is at 0 and
    /// cell 5 is at 6.6.
    /// </summary>
    private void InitArena()
    {
        this.lines = new Transform[totalLine];
        lineList = new Line[totalLine];

        int xpos = -1;
        int half = totalCell / 2;
        int numpos = -2;
        for (int i = 0; i < totalLine; ++i)
        {
            GameObject basePosition = new GameObject();
            basePosition.name = "Base"+(i+1).ToString("000");
            basePosition.transform.parent = transform;

            GameObject lineObject = new GameObject();
            lineObject.transform.parent = basePosition.transform;
            Line line = lineObject.AddComponent<Line>();
            line.idx = i;

            Transform s = lineObject.transform;
            lines[i] = s;

            s.parent = basePosition.transform;
            s.localPosition = new Vector3((float)3.5f * xpos, (float)0.7f, 0);
            ++xpos;

            s.localScale = Vector3.one;
            lineObject.name = "Line" + (i + 1).ToString("000");

            line.items = new Tile[totalCell];

            for (int j = 0; j < totalCell; ++j)
            {
                GameObject cell = (GameObject)Instantiate(cellItemPrefab);

                // Cells 0-2 are named "1C".."3C" and cells 3-5 "1G".."3G". Line.SetCombo depends
                // on these names.
                if (j < half)
                {
                    cell.name = (j + 1).ToString() + "C";
                }
                else
                {
                    cell.name = (j % half + 1).ToString() + "G";
                }

                Transform t = cell.transform;

                Tile tile = cell.GetComponent<Tile>();
                tile.height = cellSize.y;
                tile.slotMachine = this;
                tile.SetTileType(j);
                tile.lineScript = line;
                line.items[j] = tile;
                tile.idx = j;
                t.parent = s;
                t.localPosition = Vector3.up * j * cellSize.y - (cellSize.y * 2) * Vector3.up;
                t.localScale = cellScale;
                t.localRotation = Quaternion.identity;
            }
            line.idx = i;
            lineList[i] = line;
        }
        this.items = GetComponentsInChildren<Tile>();
     
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay changes with Time.timeScale.
    /// </summary>
    IEnumerator DelayAction(float dTime, System.Action callback)
    {
        yield return new WaitForSeconds(dTime);
        callback();
    }

    /// <summary>
    /// callback1 runs on every pass but the last, callback3 on the last, and callback2 just before
    /// the final wait. With count 3 the order is callback1, wait, callback1, callback2, wait,
    /// callback3. A count of 1 or less runs only callback3.
    /// </summary>
    IEnumerator RepeatAction(float dTime, int count, System.Action callback1, System.Action callback2, System.Action callback3)
    {
        if (count > 1)
        {
            callback1();
        }
        else
        {
            callback3();
        }
        if (--count > 0)
        {
            if (count == 1)
            {
                callback2();
            }
            yield return new WaitForSeconds(dTime);
            StartCoroutine(RepeatAction(dTime,count, callback1,callback2,callback3));
        }
    }



    public void DoRoll()
    {

        // Cancels every pending Invoke on this component left from the last spin (ChangeText,
        // DisableRewardAnimation, DisableTitleLight), so none of them can overwrite the new title.
        CancelInvoke();

        slotMachineTitleText.color = defaultTitleTextColor;
        buttonGlowAnimator.SetActive(false);

        SoundManager.instance.PlayBGSound(SoundState.FORTUNE_WHEEL_SPIN_NEW);

        // Removes the iTween left by the last reward flight. Position and scale are restored
        // because that flight moved the animation and shrank it to zero.
        Destroy(rewardAnimation.GetComponent<iTween>());
        rewardAnimation.transform.localPosition = Vector3.zero;
        rewardAnimation.transform.localScale = Vector3.one;

        if (Global.oldLanguageSelected == "Arabic")
        {
            slotMachineTitleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("hereWeGo"));
            if (slotMachineTitleText.alignment == TextAnchor.MiddleLeft)
            {
                slotMachineTitleText.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            slotMachineTitleText.text = Localization.Get("hereWeGo");
        }

        // Spin ignores input until the result has been handled.
        isInput = false;
        slotMachineTitleLight.SetActive(true);
        // The title now reads "hereWeGo", so this DisableTitleLight call only turns the light off.
        Invoke("DisableTitleLight", 0.5f);

        for (int i = 0; i < slotMachineSideLights.Length; i++)
        {
            slotMachineSideLightImages[i].enabled = false;
            slotMachineSideLights[i].enabled = false;
        }


        //* Disable Lights
        for (int i = 0; i < buttonImages.Length; i++)
        {
            buttonImages[i].sprite = buttonOffImages[i];
            buttonImages[i].GetComponent<Button>().enabled = false;
        }
        //Enable Lights
        for (int i = 0; i < arrowLights.Length; i++)
        {
            arrowLights[i].enabled = true;
        }


        int count = 0;


    }

    /// <summary>
    /// Called when the wheel stops. It shows the result; coins or gems are added later in
    /// DisableTitleLight. For a win: the fly-out starts at 1.2 s, crediting happens at 1.7 s, and
    /// the title resets at 5.2 s.
    /// </summary>
    public void GiveReward()
    {

        if (comboType != ComboType.NoCombo)
        {
            switch (comboType)
            {
                case ComboType.SingleCoinChain:
                case ComboType.DoubleCoinChain:
                case ComboType.TripleCoinChain:

                    rewardAmount.text = coinsToReward.ToString();
                    isCoinReward = true;
                    break;

                case ComboType.SingleGemChain:
                case ComboType.DoubleGemChain:
                case ComboType.TripleGemChain:

                    rewardAmount.text = gemsToReward.ToString();
                    isCoinReward = false;
                    break;
            }

            for (int i = 0; i < rewardAnimationSprite.Length; i++)
            {
                if (isCoinReward)
                {
                    rewardAnimationSprite[i].sprite = spriteForReward[0];
                }
                else
                {
                    rewardAnimationSprite[i].sprite = spriteForReward[1];
                }
            }

            for (int i = 0; i < slotMachineSideLights.Length; i++)
            {
                slotMachineSideLightImages[i].enabled = true;
                slotMachineSideLights[i].enabled = true;
            }


            SoundManager.instance.PlaySFX(SoundState.FORTUNE_WHEEL_WIN);

            if (Global.oldLanguageSelected == "Arabic")
            {
                slotMachineTitleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("winner"));
                if (slotMachineTitleText.alignment == TextAnchor.MiddleLeft)
                {
                    slotMachineTitleText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                slotMachineTitleText.text = Localization.Get("winner");
            }

            slotMachineTitleText.color = winnerTitleTextColor;

            rewardAnimation.SetActive(true);
            slotMachineTitleLight.SetActive(true);

            // On the first win, SetDropType loads an odds table; until then the range fields are
            // all zero.
            if (!Global.isFirstSpinDone)
            {
                Global.isFirstSpinDone = true;
                Global.isFirstSpinDoneThenResetForAd = true;

                AdManager.instance.CheckAdStatus(AdPlacement.Free_Spin);
                SetDropType();
            }
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.FORTUNE_WHEEL_LOST);

            if (Global.oldLanguageSelected == "Arabic")
            {
                slotMachineTitleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("tryAgain"));
                if (slotMachineTitleText.alignment == TextAnchor.MiddleLeft)
                {
                    slotMachineTitleText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                slotMachineTitleText.text = Localization.Get("tryAgain");
            }

            // A loss reopens input now. A win reopens it only after crediting.
            isInput = true;
            
        }
        buttonGlowAnimator.SetActive(true);

        for (int i = 0; i < buttonImages.Length; i++)
        {
            buttonImages[i].sprite = buttonOnImages[i];
            buttonImages[i].GetComponent<Button>().enabled = true;
        }


        for (int i = 0; i < arrowLights.Length; i++)
        {
            arrowLights[i].enabled = false;
        }

        // Only the win branch above activates rewardAnimation. A loss just resets the title after
        // 4 s.
        if (rewardAnimation.activeSelf)
        {
            Invoke("DisableRewardAnimation", 1.2f);

        }
        else
        {
            Invoke("ChangeText", 4f);


        }
    }

    /// <summary>
    /// Flies the prize to the coin or gem counter over 0.5 s while shrinking it. DisableTitleLight
    /// fires as it arrives and credits the prize.
    /// </summary>
    private void DisableRewardAnimation()
    {
        if (isCoinReward)
        {
            coinAnimator.SetBool("CoinAnim", true);
            iTween.MoveTo(rewardAnimation, coinTargetTransform.transform.position, 0.5f);
        }
        else
        {
            gemAnimator.SetBool("GoldAnim", true);
            iTween.MoveTo(rewardAnimation, gemTargetTransform.transform.position, 0.5f);
        }
        iTween.ScaleTo(rewardAnimation, Vector3.zero, 0.5f);
        Invoke("DisableTitleLight", 0.5f);
        Invoke("ChangeText", 4f);

    }

    private void ChangeText()
    {
        for (int i = 0; i < slotMachineSideLights.Length; i++)
        {
            slotMachineSideLightImages[i].enabled = false;
            slotMachineSideLights[i].enabled = false;
        }

        slotMachineTitleText.color = defaultTitleTextColor;
        if (Global.oldLanguageSelected == "Arabic")
        {
            slotMachineTitleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("spin"));
            if (slotMachineTitleText.alignment == TextAnchor.MiddleLeft)
            {
                slotMachineTitleText.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            slotMachineTitleText.text = Localization.Get("spin");
        }

    }

    private void DisableTitleLight()
    {
        // Crediting depends on the title reading "winner", which GiveReward sets only on a win.
        // Calls from DoRoll or after a loss only turn the light off.
        if (slotMachineTitleText.text == Localization.Get("winner") || slotMachineTitleText.text == ArabicSupport.ArabicFixer.Fix(Localization.Get("winner")))
        {
            rewardAnimation.SetActive(false);
            if (isCoinReward)
            {
                GameManager.TC += coinsToReward;
                PlayerExperience.IncreaseXPForSourceAndSync();
            }
            else
            {
                GameManager.TG += gemsToReward;
                PlayerExperience.IncreaseXPForSourceAndSync();
            }

            // Removes the finished MoveTo and ScaleTo tweens.
            foreach (var anim in rewardAnimation.GetComponents<iTween>())
            {
                Destroy(anim);
            }
            DisableHUDAnimator();
            slotMachineState.UpdateHUD();

            isInput = true;
        }
        slotMachineTitleLight.SetActive(false);

    }

    void DisableHUDAnimator()
    {
        coinAnimator.SetBool("CoinAnim", false);
        gemAnimator.SetBool("GoldAnim", false);
    }


    void Spin()
    {
        if (!isInput)
            return;
        DoRoll();
    }

    /// <summary>
    /// Chooses this spin's outcome before the wheel settles. While isFirstSpinDone is unset the
    /// outcome is always a double coin chain, e.g. 200 coins at button index 0.
    /// </summary>
    public void SetProbability()
    {
        if (Global.isFirstSpinDone)
        {
            // The float overload includes both ends, so a roll of 100 is possible and falls in the
            // last bucket.
            float random = Random.Range(0f, 100f);
            SetComboType(random);
        }
        else
        {
            // SetReward does not set comboType, but GiveReward reads it, so it is assigned here as
            // well.
            comboType = ComboType.DoubleCoinChain;
            SetReward(ComboType.DoubleCoinChain);

            if (!Global.Slot_FtueSlotMachineFirstTimeRun)
            {
                Global.Slot_FtueSlotMachineFirstTimeRun = true;

            }
        }

        

    }

}
