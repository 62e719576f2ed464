/*
 * Runs one gameplay scene for the chosen vehicle. It reads the level, free mode flag, vehicle
 * index and environment from PlayerPrefs, keeps only the selected level and vehicle objects and
 * destroys the rest, then places the vehicle and sets up objective targets, controls and camera.
 * During play, other objects call in to count lost cargo, finish the level or fail it. Finishing
 * awards stars and coins and may unlock the next level. Result and pause screens slow
 * Time.timeScale almost to zero and message the object named "AdInitializer".
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;
[Serializable]
public class TruckGamePlay : MonoBehaviour
{
	public GameObject[] CityLevels=null;
	public GameObject[] OffroadLevels=null;
    public int LevelNo=0;
    /// <summary>
    /// Unlock frontier read from PlayerPrefs in FinalGameComplete; clearing the level at or beyond
    /// it advances it by one.
    /// </summary>
    private int lockFrom=0;
    public GameObject[] RickShaws=null;
    public GameObject SelectedRickShaw=null;
    public LevelInfoRickShaw[] Levels=null;
    public LevelInfoRickShaw SelectedLevelInfo=null;
    public GameObject GameCompleteController=null;
    public GameObject GameOverController=null;
    public UnityEngine.UI.Text ObjectiveText=null;
    public UnityEngine.UI.Text MainObjectiveText=null;
    public GameObject PausedController=null;
    public GameObject OutOfFuelController=null;
    public GameObject TimesUpController=null;
    public bool isRickShawDriveModeEnabled=false;
    public GameObject BlackOut=null;
    public AudioListener aListener=null;
    public SoundController GameSounds=null;
    public GameObject loading=null;
    public bool isArrowControll=false;
    public GameObject ArrowIcon=null;
    public GameObject SteeringIcon=null;
    public GameObject Arrow=null;
    public GameObject Steering=null;
    /// <summary>
    /// maxtarget is the number of cargo items in the selected asset group; currenttarget counts
    /// down from it as items are lost.
    /// </summary>
    public int maxtarget=0;
    public int currenttarget=0;
    public UnityEngine.UI.Text TargetText=null;
    public int earnedCoinCount=0;
    public UnityEngine.UI.Text EarnedCoinText=null;
    private GameObject SelectedAssets=null;
    public GameObject targetController=null;
    public GameObject[] assetsIcon=null;
    public GameObject fLevelTCollider=null;
    public GameObject gameCompleteStars=null;
    public GameObject TimeObj=null;
    public GameObject GameDriveControlls=null;
    public GameObject cameraSelection=null;
    public GameObject AutoPassenger=null;
    public bool isCargoAuto=false;
    public bool isFreeMode=false;
    public GameObject timerControler=null;
    public GameObject pakingController=null;
    public GameObject HelpTextController=null;
    public GameObject ObjectTarget=null;
    public GameObject PhotoTarget=null;
    public GameObject CheckPointTarget=null;
    public GameObject flash=null;
    public GameObject[] FreePositions=null;
    public GameObject[] FreePositionsCity=null;
    public GameObject help=null;
    /// <summary>
    /// Stars for this run, from 0 to 3, set by MangingStars and used by FinalGameComplete to light
    /// that many star icons.
    /// </summary>
    public int newStar=0;

	public virtual void Start()
	{
		flash.SetActive(false);
		help.SetActive(false);
		LevelNo = PlayerPrefs.GetInt("LevelNo");

		if(PlayerPrefs.GetInt("FreeMode")==1)
			isFreeMode=true;
		else
			isFreeMode=false;

		earnedCoinCount=0;
		
		loading.SetActive(false);
		// Starts true with both controls hidden, so the first ControllSwitch takes its else branch
		// and shows the steering control.
		isArrowControll=true;
		Arrow.SetActive(false);
		Steering.SetActive(false);
		ArrowIcon.SetActive(true);
		SteeringIcon.SetActive(false);
		
		if(targetController)
			targetController.SetActive(false);
		
		if(fLevelTCollider){
			fLevelTCollider.SetActive(false);
			// The first-level trigger collider is shown only on level 0.
			if(LevelNo==0)
				fLevelTCollider.SetActive(true);
		}
		InitValues();

		HelpTextController.SetActive(true);
		// In free mode, InitRickShaw skips positioning and InitFreeModeRickShaw places the
		// vehicle. Otherwise InitLevels must run first, because InitRickShaw and
		// initRickShawAssets read SelectedLevelInfo.
		if(isFreeMode)
		{
			InitRickShaw();
			InitFreeModeRickShaw();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}
		else{
			
			InitLevels ();
			InitRickShaw();
			initRickShawAssets();
			timerControler.SetActive(false);
			pakingController.SetActive(false);
		}

		// The help panel appears after 10 seconds until CameraSwitch stores a non-zero
		// "firsttimeHelp".
		if (PlayerPrefs.GetInt ("firsttimeHelp") == 0) {
			Invoke("inithelp",10);
		}
		// Must come last because it passes SelectedRickShaw, which is set by InitRickShaw.
		InitCameraSel ();
		
	}
	public virtual  void inithelp()
	{
		help.SetActive (true);
	}
	
	/// <summary>
	/// Awake runs before Start, so InitJeep hides all three target types before InitLevels turns on
	/// the ones the level uses.
	/// </summary>
	public virtual  void Awake()
	{
		InitJeep ();
	}

	public virtual void InitJeep()
	{
		ObjectTarget.SetActive(false);
		PhotoTarget.SetActive(false);
		CheckPointTarget.SetActive(false);

	}
	public virtual void InitFreeModeRickShaw()
	{
		for(int i=0;i<RickShaws.Length;i++)
		{
			int bus=PlayerPrefs.GetInt("SelectedBus");
			if(i==bus){
				RickShaws[i].SetActive (true);
				SelectedRickShaw = RickShaws [i];

				// The integer overload excludes the upper bound, giving an index from 0 to 9, so
				// each free-position array needs at least ten entries.
				int randomPosition=UnityEngine.Random.Range(0,10);
				// CityEnv 0 or 1 means offroad and any other value means city; InitRickShaw and
				// InitLevels use the same test.
				if(PlayerPrefs.GetInt("CityEnv")==0 ||PlayerPrefs.GetInt("CityEnv")==1)
				{
					Debug.Log("in offroad free mode");
					SelectedRickShaw.transform.position=FreePositions[randomPosition].transform.position;
					SelectedRickShaw.transform.rotation=FreePositions[randomPosition].transform.rotation;
				}
				else{
					Debug.Log("in city free mode");
					SelectedRickShaw.transform.position=FreePositionsCity[randomPosition].transform.position;
					SelectedRickShaw.transform.rotation=FreePositionsCity[randomPosition].transform.rotation;
				}
			}
			else{
				
				// Unselected vehicles are destroyed and their slots set to null, so later code
				// must go through SelectedRickShaw.
				Destroy(RickShaws[i]);
				RickShaws[i]=null;
			}
		}
	}
	
	public virtual void InitCameraSel()
	{
		// Hands the vehicle's transform to the camera selection object through its SelectedCamera
		// method.
		cameraSelection.SendMessage ("SelectedCamera", SelectedRickShaw.transform);

	}

	public virtual void TgleGear()
	{
		SelectedRickShaw.SendMessage ("ToggleGear");
	}

	public virtual void RacePressed()
	{
		SelectedRickShaw.SendMessage("RaceDidPressed");
	}
	public virtual void RaceUnPressed()
	{
		SelectedRickShaw.SendMessage("RaceDidUnPressed");
	}


	
	public virtual void CameraSwitch()
	{
		// Besides closing the first-run help, storing 11 stops Start from scheduling inithelp in
		// later sessions.
		if (PlayerPrefs.GetInt ("firsttimeHelp") == 0) {
				help.SetActive(false);
				
				PlayerPrefs.SetInt("firsttimeHelp",11);
			
		}
	}
	
	public virtual  void ControllSwitch()
	{
		if (!isArrowControll) {
			Arrow.SetActive(true);
			Steering.SetActive(false);
			ArrowIcon.SetActive(false);
			SteeringIcon.SetActive (true);
			isArrowControll = true;

		}
		else {
			Arrow.SetActive(false);
			Steering.SetActive(true);
			ArrowIcon.SetActive(true);
			SteeringIcon.SetActive (false);
			isArrowControll=false;
				
		}
	}




	/// <summary>
	/// The vehicle's first child holds one asset group per level variant. Only the group at
	/// selectedAssetsIndex stays active, and its icon is shown from assetsIcon, which must follow
	/// the same order and be at least as long.
	/// </summary>
	public virtual void  initRickShawAssets()
	{
		GameObject assets =SelectedRickShaw.transform.GetChild (0).gameObject;
		
		for(int i=0;i<assets.transform.GetChildCount();i++)
		{

			if(i==SelectedLevelInfo.selectedAssetsIndex)
			{
				assets.transform.GetChild(i).gameObject.SetActive(true);
				SelectedAssets=assets.transform.GetChild(i).gameObject;
				assetsIcon[i].SetActive(true);
				
			}else{
				assets.transform.GetChild(i).gameObject.SetActive(false);
				assetsIcon[i].SetActive(false);
			}
			
			
		}

		if(SelectedAssets){

			// Each child of the active group is one cargo item; a group with 5 children shows "5 /
			// 5".
			maxtarget=SelectedAssets.transform.GetChildCount();
			currenttarget=maxtarget;
			TargetText.text=currenttarget + " / "+maxtarget;
		}

	
		if (!isCargoAuto) {
			targetController.SetActive(false);
		}

	}
	public virtual  void ResetTarget()
	{
		// With 4 items, the fourth call shows "0 / 4" and ends the run through GameOver.
		currenttarget--;
		if(currenttarget>0)
			TargetText.text=currenttarget + " / "+maxtarget;
				
		else{
			TargetText.text=currenttarget + " / "+maxtarget;
			GameOver();
		}
	}

	public virtual void  SelectingVehicle(int index)
	{
	}
	
	
	public virtual  void InitRickShaw()
	{
		for(int i=0;i<RickShaws.Length;i++)
		{
			int bus=PlayerPrefs.GetInt("SelectedBus");
			if(i==bus){
				// Vehicle index 0 is the only non-cargo vehicle, and MangingStars gives it full
				// marks regardless of cargo.
				if(i==0)
					isCargoAuto=false;
				else
					isCargoAuto=true;
				RickShaws[i].SetActive (true);

				SelectedRickShaw= RickShaws [i];
				
				if(!isFreeMode)
				{
					if(PlayerPrefs.GetInt("CityEnv")==0 ||PlayerPrefs.GetInt("CityEnv")==1)
					{
						Debug.Log("offroad position enabled...!!!");
						// Outside free mode the vehicle starts at the level's offroad or city
						// spawn point, so SelectedLevelInfo must already be set.
						SelectedRickShaw.transform.position=SelectedLevelInfo.OffroadPosition.transform.position;
						SelectedRickShaw.transform.rotation=SelectedLevelInfo.OffroadPosition.transform.rotation;
					}
					else{
						Debug.Log("city position enabled...!!!");
						SelectedRickShaw.transform.position=SelectedLevelInfo.CityPosition.transform.position;
						SelectedRickShaw.transform.rotation=SelectedLevelInfo.CityPosition.transform.rotation;
					}
				}
			}
			else{

				
				Destroy(RickShaws[i]);
				RickShaws[i]=null;
			}
		}
		
	}

	
	
	public virtual  void DisSelectingVehicle()
	{
		
		InvokeRepeating("Stoppingehicle",0.1f,0.1f);
	}
	
	public virtual  void Stoppingehicle()
	{
	}

	/// <summary>
	/// Hides every result and pause screen so a scene starts with none showing.
	/// </summary>
	public virtual  void InitValues()
	{
		TimesUpController.SetActive(false);
		OutOfFuelController.SetActive(false);
		GameOverController.SetActive(false);
		GameCompleteController.SetActive(false);
		PausedController.SetActive(false);
		isRickShawDriveModeEnabled=false;
	}
	
	public virtual void ManageOffroadLevels()
	{ 
		// Keeps only the object at LevelNo; if LevelNo is not a valid index, every level object is
		// destroyed.
		for(int j=0;j<OffroadLevels.Length;j++)
		{
			if(j==LevelNo)
			{
				OffroadLevels[j].SetActive (true);
				
			}
			else{
				
				
				Destroy(OffroadLevels[j]);
				OffroadLevels[j]=null;
			}
		}
	}

	public virtual void ManageCityLevels()
	{
		for(int j=0;j<CityLevels.Length;j++)
		{
			if(j==LevelNo)
			{
				CityLevels[j].SetActive (true);
				
			}
			else{
				
				
				Destroy(CityLevels[j]);
				CityLevels[j]=null;
			}
		}
	}
	
	public virtual  void InitLevels()
	{

		if(PlayerPrefs.GetInt("CityEnv")==0 ||PlayerPrefs.GetInt("CityEnv")==1)
			ManageOffroadLevels ();
		else
			ManageCityLevels ();



		if(!isFreeMode)
		{
			// Levels is indexed by LevelNo directly, so it must have an entry for every playable
			// level number.
			SelectedLevelInfo = Levels [LevelNo];

			
			ObjectiveText.text=SelectedLevelInfo.LevelHelpText;
			MainObjectiveText.text=SelectedLevelInfo.ObjectiveText;
			
			
			if(SelectedLevelInfo.isObjectCollection)
			{
				ObjectTarget.SetActive(true);
				// Starts the target's countdown 2 seconds later, using the level's LTime.
				Invoke("StartObjectTargetTimer",2.0f);
				Debug.Log("StartTimer");
			}
			if(SelectedLevelInfo.isPhotoCaptured)
				PhotoTarget.SetActive(true);
			
			if(SelectedLevelInfo.isCheckpoint){
				CheckPointTarget.SetActive(true);
				Invoke("StartCheckPointTargetTimer",2.0f);
			}
		}
	}

	public virtual  void StartCheckPointTargetTimer()
	{
		// Sends the level's time limit to the first child of the checkpoint target through its
		// StartTimer method.
		CheckPointTarget.transform.GetChild (0).gameObject.SendMessage ("StartTimer" ,SelectedLevelInfo.LTime);
	}
	
	public virtual  void StartObjectTargetTimer()
	{
		ObjectTarget.transform.GetChild (0).gameObject.SendMessage ("StartTimer" ,SelectedLevelInfo.LTime);
	}
	
	public virtual  void initPlayerPosition(GameObject player)
	{
		if(SelectedLevelInfo!=null &&player)
		{
		}
	}
	
	public virtual  void JeepGameCompleted()
	{
		// The score is computed 0.5 seconds after this call and the completion screen appears 0.5
		// seconds after that.
		Invoke("ShowGameComplete",0.5f);
	}
	public virtual  void ShowGameComplete()
	{
		Invoke("FinalGameComplete",0.5f);
		MangingStars();
	}
	public virtual  void MangingStars()
	{
		string key="Star" + LevelNo;

		// Percentage of cargo still carried; 3 of 4 items gives 75, which earns 2 stars and 150
		// coins.
		float percentF=(float)currenttarget / maxtarget * 100;

		Debug.Log("percent"+percentF);
	
		int star=PlayerPrefs.GetInt(key);


		// The non-cargo vehicle always gets 3 stars and 300 coins, while cargo vehicles are rated
		// by percentF.
		if(!isCargoAuto){
			newStar=3;
			earnedCoinCount=300;
						
					
		}
		else if(percentF==100){
			
			newStar=3;
			earnedCoinCount=200;
			
			
		}else if(percentF >= 50 && percentF < 100)
		{	

			newStar=2;
			earnedCoinCount=150;
				
		}
		
		else if(percentF > 0 && percentF < 50){

			newStar=1;
			earnedCoinCount=100;
				
				
		}
		EarnedCoinText.text=earnedCoinCount.ToString();
		// Coins are added to the saved total on every completion, even when the star record does
		// not improve.
		PlayerPrefs.SetInt("BusTotalCoins",earnedCoinCount + PlayerPrefs.GetInt("BusTotalCoins"));
		
		
		// The saved "Star" key for this level, for example "Star3", only ever rises to the best
		// result.
		if(star<newStar)
			PlayerPrefs.SetInt(key,newStar);
	}

	
	public virtual  void TuKhichMeriPhoto()
	{
		GameSounds.photoAudioSource.Play();
		

	}
	

	public virtual  void FinalGameComplete()
	{
		GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
		lockFrom=PlayerPrefs.GetInt("lockFrom");
		Debug.Log("LevelNo "+LevelNo);
		
		
		// Only clearing the frontier level advances it. With lockFrom 3, finishing level 3 stores
		// 4, while replaying level 1 changes nothing; levels 9 and above never advance it.
		if(LevelNo<lockFrom || LevelNo>=9)
		{}
		else{
			lockFrom++;
			PlayerPrefs.SetInt("lockFrom",lockFrom);
			Debug.Log("lockFrom ++ ");
			
		}
		
		Debug.Log("lockFrom "+PlayerPrefs.GetInt("lockFrom"));
		
		GameCompleteController.SetActive(true);
		
		// All three star icons are hidden first, then the first newStar are shown, so newStar must
		// not exceed 3.
		for(int i=0;i<3;i++)
		{
			gameCompleteStars.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		for(int j=0;j<newStar;j++)
		{
			gameCompleteStars.transform.GetChild(j).gameObject.SetActive(true);
		}
		
		
		
		// The completion screen leaves the game running at one hundredth speed until a button
		// handler resets the time scale.
		Time.timeScale=0.01f;
		
	}

	public virtual void GameOver()
	{
		GameOverController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		
		// GameOver, OutOfFuel and TimesUp each show their own panel, send the same failure ad
		// message, and slow time almost to a stop.
		Time.timeScale=0.000001f;
		
	}
	
	
	public virtual  void OutOfFuel()
	{
		OutOfFuelController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		Time.timeScale=0.000001f;
		
	}

	public virtual void TimesUp()
	{
		TimesUpController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		Time.timeScale=0.000001f;
		
	}

	public virtual void PausedClick()
	{
		GameSounds.ButtonAudioSource.Play();
		
		// In free mode, pausing also sends the completion-screen ad message.
		if(isFreeMode)
			GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
		Time.timeScale=0.0001f;
		PausedController.SetActive(true);
	}
	public virtual  void ResumedClick()
	{
		GameSounds.ButtonAudioSource.Play();
		
		Time.timeScale=1.0f;
		PausedController.SetActive(false);
	}
	public virtual  void RestartClick()
	{
		loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		// Time.timeScale persists across scene loads, so each scene-changing handler restores it
		// to 1 before loading.
		Time.timeScale = 1.0f;
		Application.LoadLevel ("GamePlay");
	}
	public virtual  void NextClick()
	{

		loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Time.timeScale = 1.0f;
		
		
		// After level 9 the number becomes 10, so a random level from 0 to 8 is stored instead.
		LevelNo++;
		
		if (LevelNo > 9) {
			LevelNo=UnityEngine.Random.Range(0,9);
		
			Debug.Log("LevelRangeIs"+LevelNo);
		}
		
		
		PlayerPrefs.SetInt ("LevelNo", LevelNo);
		Application.LoadLevel ("GamePlay");

	}
	public virtual  void HomeClick()
	{
		Time.timeScale=1.0f;
		GameObject.Find("AdInitializer").SendMessage("ShowBackToMainMenuScreenAddNonStatic");
		loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel ("MainMenu");
	}
	
	public virtual void Main()
	{
	}
}
