using System;
using UnityEngine;

public partial class SelectionUI
{
    // Shows as many stars of level i as "Star<i>" holds, the key TruckGamePlay.MangingStars writes.
    public virtual void StarAssignment(int i)
    {
        var stars = PlayerPrefs.GetInt("Star" + i);
        for (var j = 0; j < LevelStars[i].transform.GetChildCount(); j++)
            LevelStars[i].transform.GetChild(j).gameObject.SetActive(j < stars);
    }
}
