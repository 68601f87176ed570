using System;
using System.Collections.Generic;
using UnityEngine;

public class Line : MonoBehaviour
{
    public int idx;
    public Tile[] items;

    private string rewardSet = "NoCombo";
    private List<int> possiblePositionNumbers = new List<int> {0,1,2,3,4,5 };
    
    /// <summary>
    /// Non-linear rolls first order the tiles so the chosen prize ends in a fixed slot. Every roll
    /// then shifts the strip by one, moving the first tile to the end.
    /// </summary>
    public void RollCells(bool isLinear)
    {
        if (!isLinear)
        {
            if (idx == 0)
            {
                Array.Sort<Tile>(this.items, (Comparison<Tile>)((user1, user2) => user1.name.CompareTo(user2.name)));
            }
            else if(idx == 2)
            {
                Array.Sort<Tile>(this.items, (Comparison<Tile>)((user1, user2) => user2.name.CompareTo(user1.name)));
            }


            if (rewardSet != "NoCombo")
            {

                // Takes the last tile whose name contains rewardSet, e.g. "2C". With no match,
                // tile 0 is used.
                int indexOfReward = 0;
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].name.Contains(rewardSet))
                    {
                        indexOfReward = i;
                    }
                }
                Tile tempTile = new Tile();
                // Only i == 3 acts, so this is a single swap of the prize tile into slot 3. The
                // shift below then moves it to index 2.
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 3)
                    {
                        tempTile = items[i];
                        items[i] = items[indexOfReward];
                        items[indexOfReward] = tempTile;
                    }
                }
            }
        
        }

        List<Tile> tileList = new List<Tile>();
        int nextIdx = 0;
        int length = this.items.Length;
        for (int index = 1; index < this.items.Length; ++index)
        {
            tileList.Add(this.items[index]);
            this.items[index].idx = nextIdx++;
        }
        // The old first tile gets the last index. MoveTo(length) first places it at position 6
        // (for six tiles) before the tween brings it to 5.
        for (int index = 0; index < 1; ++index)
        {
            tileList.Add(this.items[index]);
            this.items[index].idx = nextIdx++;
            this.items[index].MoveTo(length++);
        }
        this.items = tileList.ToArray();
        for (int index = 0; index < this.items.Length; ++index)
            this.items[index].TweenMoveTo(index, isLinear);
    }
        

    /// <summary>
    /// These strings match the cell names InitArena builds ("1C".."3G"), which RollCells finds with
    /// Contains.
    /// </summary>
    public void SetCombo(ComboType combo)
    {
        switch (combo)
        {
            case ComboType.NoCombo:
                rewardSet = "NoCombo";
                break;
            case ComboType.SingleCoinChain:
                rewardSet = "1C";
                break;
            case ComboType.DoubleCoinChain:
                rewardSet = "2C";
                break;
            case ComboType.TripleCoinChain:
                rewardSet = "3C";
                break;
            case ComboType.SingleGemChain:
                rewardSet = "1G";
                break;
            case ComboType.DoubleGemChain:
                rewardSet = "2G";
                break;
            case ComboType.TripleGemChain:
                rewardSet = "3G";
                break;


        }
    }

}
