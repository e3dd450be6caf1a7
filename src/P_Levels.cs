using UnityEngine;
using System;

public class P_Levels : ALRORIOSingleton<P_Levels>
{
    const string CURRENT_LEVEL_STRING = "CurrentLevelGui";

    #region Members
    [Tooltip("The level table is in P_Levels please attach it here if it is not attached")]
    [SerializeField]
    Transform _levelTableParent;

    [Tooltip("This is your starting position object that is used by the LEVEL EDITOR for your vehicles starting position on the map, it should be called StartingPosition")]
    public Transform startingPosition;

    [Tooltip("This is the amount of levels the player has played")]
    public int levelsPlayed;

    [Tooltip("This is the amount of levels you have")]
    public int CurrentLevelCnt;

	[Tooltip("This is the map data, you would of created it the first time you created a project, find it and place it in here, it is a scriptable object")]
    [SerializeField]
	ImlLevelEditorData _mapData;

    public int LevelUnlockedCnt { get; private set; }
    LevelGui[] _levelsGui;

    [Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
    public GameObject mainCamera;

    [Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
    public GameObject vehicleSelectionCamera;

    [HideInInspector]
    [Tooltip("This is cached for the Highscores please do not change this variable at all in the inspector")]
    public int lastLevelPlayed = 1;
    #endregion

    void Start()
    {
        AnalyticsManager.I.Init();
        // Defaults to 1 so a fresh install has the first level unlocked.
        LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);

        _levelsGui = new LevelGui[_levelTableParent.childCount];
        for (int i = 0; i < _levelTableParent.childCount; ++i)
        {
            Transform child = _levelTableParent.GetChild(i);
            LevelGui levelGui = child.GetComponent<LevelGui>();
            levelGui.SetLevelNum();
            // Level names must run 1..childCount without gaps or duplicates; a number outside that
            // range throws, and a missing one leaves a null slot that UpdateAllLevelGui would
            // dereference.
            _levelsGui[levelGui.LevelNum - 1] = levelGui;
        }

        CurrentLevelCnt = LevelUnlockedCnt;
        // OnHighestLevel only holds if the saved count exceeds the level count, so this clamps to
        // the last level.
        if (OnHighestLevel) CurrentLevelCnt = _levelsGui.Length;
    }

    /// <summary>
    /// This is called with the level is complete, there is a check in here to stop the level number going above the final level 
    /// it will just reset the level count back to 1 and activate the congratulations popup
    /// 
    /// </summary>
    public void OnLevelComplete()
    {
        // Unlocks the next level only when the player finished the furthest unlocked level;
        // replaying an earlier one leaves the saved value alone.
        if (CurrentLevelCnt >= LevelUnlockedCnt)
        {
            PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);
        }
        ++CurrentLevelCnt;
		
		//this will make sure the player does not go above the final level and open an exception of some sort
        if (OnHighestLevel)
        {
            // After the last level the play position wraps to 1 and the unlock count is stepped
            // back to the level count. The saved value was already written one higher, so the next
            // Start clamps again.
            CurrentLevelCnt = 1;
            LevelUnlockedCnt--;

            FinalScoreScreen.I.UpdateGUI();
            Menu.Instance.Activate("GameCompleteScreen");
        }

        UpdateAllLevelGui();

		//at the end of the level we need too reset the health of our vehicle back too 100
        ReferenceManager.I.playerHealth.MPlayerHealth = 100;

    }
	

    public void UpdateAllLevelGui()
    {
        foreach (LevelGui levelGui in _levelsGui)
        {
            levelGui.UpdateGui();
        }
    }

    #region Level Management
	
	//this is called by the start screen once the vehicle has been selected
    public void DoLoadSelectedLevel()
    {
        // Banner is hidden for play and shown again by OnWin and OnFail.
        AdManager.I.HideBanner ();
		
		//enable the selected vehicle exhaust pipe audio
        GameObject selectedVehicle = VehicleSelection.I.SelectedVehicle;
        // Audio must be enabled before the round; OnWin and OnFail disable it.
        GameObject audio = selectedVehicle.transform.Find("Audio").gameObject;

        audio.SetActive(true);

		//point the references at the selected vehicle before it is readied
        ReferenceManager.I.RefreshRefrences();
		
		//increase the number of levels played
        levelsPlayed++;

        //load the level data
        _mapData.LoadLevel(CurrentLevelCnt);
		
		//show the heads up game display during play
        Menu.Instance.Activate("HUD");
		
		//get the game ready, this diables the player
        GameManager.I.GetGameReady();
		
		// enable the player controls
        GameManager.I.EnablePlayer();
		
		//this is required by the level editor, its a public object on the level editor that tracks time by adding deltaTime
        MinuteCounter.I.StartTimer(_mapData.CurrentLevel.LevelData);
        MinuteCounter.I.ResetAnalyticsTimer();
        ReferenceManager.I.playerHealth.ResetHealth();

        GameManager.I.inGame = true;

        //make sure the game is not left paused
        if (System.Math.Abs(Time.timeScale) < 1)
            Time.timeScale = 1;

        //this checks to see if the player doing the correct actions for the level
        ParkingChecker.I.enabled = true;

        // Brake and handbrake are set to 1 here, after EnablePlayer zeroed brakeInput, so the car
        // starts held.
        ResetPlayer();

        PlaceVehicleAtLevelStartingPosition();
        SetVehicleCameraTarget();
        EnableSelectedVehicleFromVehicleSelection();

        lastLevelPlayed = CurrentLevelCnt;
        //enable the steering wheel
        SteeringWheel.I.enabled = true;
    }
	
	//get the current level data from the level editor, you should never need to call this unless an advanced user
    public LevelData GetCurrentLevelData (  )
   	{
        return _mapData.CurrentLevel.LevelData;
    }

    #region Utility functions
    void PlaceVehicleAtLevelStartingPosition()
    {
        VehicleSelection.I.PlaceVehicleAtStartingPosition();
    }
    void SetVehicleCameraTarget()
    {
        CamSmoothFollow.I.target = VehicleSelection.I.SelectedVehicle.GetComponent<Transform>();

    }
    void EnableSelectedVehicleFromVehicleSelection()
    {
        VehicleSelection.I.EnableSelectedVehicle();
    }
    #endregion
    #endregion

    #region Player Management
    public void ResetPlayer()
    {
        // ResetChecker is called both here and at the end.
        ParkingChecker.I.ResetChecker();

        // Reset braking
        ReferenceManager.I.carControl.brakeInput = 1;
        ReferenceManager.I.carControl.handbrakeInput = 1;

        // Stop vehicle movement
        ReferenceManager.I.player.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // Reset steering wheel
        SteeringWheel.I.ResetWheel();

        // Reset parking check
        ParkingChecker.I.ResetChecker();

        Camera.main.GetComponent<CamSmoothFollow>().reset = true;
    }

    //This is probably the easiest way to workout what level just completed...  CurrentLevelCnt is the level that will be played, and give the -1
    //we will get the current level
    public int CurrentLevelNum
    {
        get
        {
            // After OnLevelComplete increments the counter, this gives the level just finished;
            // e.g. after finishing level 4 the counter is 5 and this returns 4.
            return CurrentLevelCnt - 1;
        }
    }

    public int AllStarsAvailable
    {
        get
        {
            // Three stars per level; e.g. 20 levels give 60.
            return _levelsGui.Length * 3;
        }
    }

    bool OnHighestLevel
    {
        get
        {
            // True once the counter passes the last level, e.g. 21 with 20 levels.
            return CurrentLevelCnt > _levelsGui.Length;
        }
    }
    #endregion

    #region Selecting Cars
    //this is called by the start menu when the play button is selected
    public void SelectVehicle()
    {
        ReferenceManager.I.playerHealth.ResetHealth();

        mainCamera.SetActive(false);
        vehicleSelectionCamera.SetActive(true);
        Menu.Instance.Activate("VehicleSelection");
        ReferenceManager.I.carControl.readUserInput = false;

        // Puts the vehicle back to the pose stored on its Player component so the selection camera
        // shows it in place.
        VehicleSelection.I.SelectedVehicle.transform.position = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingPos;
        VehicleSelection.I.SelectedVehicle.transform.rotation = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingRot;
    }
    #endregion

}
