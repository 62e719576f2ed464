using System;
using UnityEngine;

/// <summary>
/// Plain per-level data with no behaviour. [Serializable] lets it show nested in a component's
/// fields.
/// </summary>
[Serializable]
public class LevelInfoRickShaw
{
    public Transform OffroadPosition;

    public Transform CityPosition;

    public int selectedAssetsIndex;

    public int selectedPassengerIndex;

    public float LTime;

    public int TampoIndex;

    public bool isObjectCollection;

    public bool isPhotoCaptured;

    public bool isCheckpoint;

    public string LevelHelpText;

    public string ObjectiveText;

    public LevelInfoRickShaw()
    {
    }
}
