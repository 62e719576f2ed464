using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level timer on the first child of ObjectTarget and CheckPointTarget. StartTimer counts the
/// level's time down in game time on its Text; at zero the level is lost once.
/// </summary>
[Serializable]
public class LevelTimer : MonoBehaviour
{
	public TruckGamePlay gController=null;
	public float timeLeft=0;
	public bool isTimerRunning=false;

	public virtual void StartTimer(float time)
	{
		timeLeft=time;
		isTimerRunning=true;
	}

	public virtual void Update()
	{
		if(!isTimerRunning)
			return;
		timeLeft-=Time.deltaTime;
		if(timeLeft<=0)
		{
			timeLeft=0;
			isTimerRunning=false;
			gController.TimesUp();
		}
		GetComponent<Text>().text=Mathf.Round(timeLeft).ToString();
	}
}
