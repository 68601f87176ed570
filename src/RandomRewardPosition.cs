using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RandomRewardPosition : MonoBehaviour
{
    private int startValue;
    public Image[] imageOfRewardss;
    private int[] diffArray = new int[] { 4, 3 };
    public int maxCirclePoint = 28;
    public List<int> indexes = new List<int>();

    public List<GameObject> rewardImageList = new List<GameObject>();

    public List<Sprite> noComboImages = new List<Sprite>();
    public List<Sprite> comboImages = new List<Sprite>();

    private void Start()
    {
        FindRandomPositionForGiftPlacment();
    }

    /// <summary>
    /// Marks 8 of the 28 wheel images as prizes; all others keep no-prize sprites. indexes holds
    /// 0-based image positions.
    /// </summary>
    public void FindRandomPositionForGiftPlacment()
    {
        ResetAllImage();
        noComboImages.Shuffle();
        comboImages.Shuffle();
        int diff = 0;
        startValue = Random.Range(0, 28);
        indexes.Clear();
        rewardImageList.Clear();
        while (indexes.Count < 8)
        {
            diff = diffArray[Random.Range(0, diffArray.Length)];
            // After an accepted pick, a step of 2 always lands within 2 of that pick and is
            // rejected. Accepted picks are therefore 3 apart, e.g. 8 then 11.
            int randomNumIndex = startValue + diff - 1;

            if (randomNumIndex < maxCirclePoint)
            {
                if (!indexes.Contains(randomNumIndex) && !indexes.Contains(randomNumIndex + 1) && !indexes.Contains(randomNumIndex - 1) &&
                     !indexes.Contains(randomNumIndex + 2) && !indexes.Contains(randomNumIndex - 2))
                {
                    indexes.Add(randomNumIndex);
                    startValue = randomNumIndex;
                    // comboImages needs at least 8 sprites. The shuffle above changes which prize
                    // sits where on each spin.
                    imageOfRewardss[startValue].sprite = comboImages[indexes.Count-1];
                    rewardImageList.Add(imageOfRewardss[startValue].gameObject);
                }

            }
            else
            {
                // Past the last slot the walk restarts at slot 0 and continues until 8 prizes are
                // placed.
                startValue = 0;
            }
        }
    }

    private void ResetAllImage()
    {
        int count = 0;
        // Cycles through noComboImages and reshuffles after each full pass. The list must not be
        // empty.
        for (int i = 0; i < imageOfRewardss.Length; i++)
        {
            imageOfRewardss[i].sprite = noComboImages[count];
            if (count < noComboImages.Count - 1)
                count++;
            else
            {
                noComboImages.Shuffle();
                count = 0;
            }
        }
    }
}
