/*
 * Forwards each ad hook to the static method of the same name on AdInitializerJS. SendMessage and
 * inspector-bound UI events can only call instance methods, so this component gives them a way to
 * reach those static hooks. Start, Update and Main do nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class AdCallingTestJS : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	
	
	public virtual void ShowStartButtonPressAdd()
	{
		AdInitializerJS.ShowStartButtonPressAdd();
	}
	public virtual void ShowGamePlayStartAdd()
	{
		AdInitializerJS.ShowGamePlayStartAdd();
	}
	public virtual void ShowGamePausedAdd()
	{
		AdInitializerJS.ShowGamePausedAdd();
	}
	public virtual void ShowGameCompleteScreenAdd()
	{
		AdInitializerJS.ShowGameCompleteScreenAdd();
	}
	
	public virtual void ShowGameFaillScreenAdd()
	{
		AdInitializerJS.ShowGameFaillScreenAdd();
	}
	
	public virtual void ShowBackToMainMenuScreenAdd()
	{
		
		AdInitializerJS.ShowBackToMainMenuScreenAdd();
	}
	public virtual void ShowSelectionScreenEntredAd()
	{
		AdInitializerJS.ShowSelectionScreenEntredAd();
	}
	
	public virtual void ShowGameStartedAdd()
	{
		
		AdInitializerJS.ShowGameStartedAdd();
	}
	
	public virtual void Main()
	{
	}
}
