/*
 * Start stores this component's own GameObject in a static field. Each static Show method then
 * sends a message with the same name plus "NonStatic" to that object, where any component defining
 * that method handles it. The static methods therefore work only after some AdInitializerJS has
 * run Start, and the last one to start is the target.
 */
using System;
using UnityEngine;
[Serializable]
public class AdInitializerJS : MonoBehaviour
{
	/// <summary>
	/// Static and NonSerialized, so it is shared by every caller and set only at runtime.
	/// </summary>
	[NonSerialized]
	public static GameObject CurrentgameObject = null;
	public virtual void Start()
	{
		CurrentgameObject = gameObject;
	}
	
	public virtual void Update()
	{
	}
	public static void ShowStartButtonPressAdd()
	{
		CurrentgameObject.SendMessage ("ShowStartButtonPressAddNonStatic");
	}
	public static void ShowGamePlayStartAdd()
	{
		CurrentgameObject.SendMessage ("ShowGamePlayStartAddNonStatic");
	}
	public static void ShowGamePausedAdd()
	{
		
		CurrentgameObject.SendMessage ("ShowGamePausedAddNonStatic");
	}
	public static void ShowGameCompleteScreenAdd()
	{
		CurrentgameObject.SendMessage ("ShowGameCompleteScreenAddNonStatic");
	}
	
	public static void ShowGameFaillScreenAdd()
	{
		CurrentgameObject.SendMessage ("ShowGameFaillScreenAddNonStatic");
	}
	
	public static void ShowBackToMainMenuScreenAdd()
	{
		
		CurrentgameObject.SendMessage ("ShowBackToMainMenuScreenAddNonStatic");
	}
	public static void ShowSelectionScreenEntredAd()
	{
		CurrentgameObject.SendMessage ("ShowSelectionScreenEntredAdNonStatic");
	}
	
	public static void ShowGameStartedAdd()
	{
		CurrentgameObject.SendMessage ("ShowGameStartedAddNonStatic");
	}
	public virtual void Main()
	{
	}
}
