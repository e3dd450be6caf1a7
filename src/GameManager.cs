/*
 * Runs the round lifecycle of a driving game. It loads the selected level through P_Levels,
 * switches car input, the minute counter and the steering wheel on or off, shows ads, and sends
 * round events to each enabled IGameListener on an active object. StartGame and RestartGame begin
 * a round. OnWin, OnFail and the OnPickup coroutine end or interrupt one, and each follows its
 * specific event with GameStopped. inGame is cleared here and set by P_Levels.DoLoadSelectedLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : ALRORIOSingleton<GameManager> {
	
    /// <summary>
    /// Each mask has one bit set, from 256 = 1 &lt;&lt; 8 up to 32768 = 1 &lt;&lt; 15, so masks can
    /// be ORed together and split again with FromInt.
    /// </summary>
    public const int LM_NGUI = 256;
    public const int LM_MAP_FLOOR = 512;
    public const int LM_PLAYER = 1024;
    public const int LM_VEHICLE = 2048;
    public const int LM_MAP_OBSTACLE = 4096;
    public const int LM_POWER_UP = 8192;
    public const int LM_TARGET_SPOT = 16384;
    public const int LM_PLAYER_BODY = 32768;

    public bool Bumping = true;
    public float BumpingTime = 10f;

    public bool FireOnFail = false;
    BC _bcEndRoundCheck;
    BC _bcRoundStart;

    [HideInInspector]
    public bool inGame = false;

    void Start() {
        SteeringWheel.I.enabled = false;
        GameManager.I.DisablePlayer();
        AnalyticsManager.I.Init();
        StartCoroutine (showInterstitialDelayed ());
    }

	/// <summary>
	/// WaitForSeconds counts scaled game time, so the interstitial follows the banner after 3
	/// seconds of game time.
	/// </summary>
	private IEnumerator showInterstitialDelayed(){

		AdManager.I.ShowBanner ();
		yield return new WaitForSeconds (3);
		AdManager.I.DisplayInterstitial ();
	}

    #region Game Start and Restart
    public void StartGame() {
        P_Levels.I.DoLoadSelectedLevel();
        foreach (IGameListener gl in AllGameListeners()) {
            gl.GameStart();
        }
    }

    public void RestartGame() {
        P_Levels.I.DoLoadSelectedLevel();
        foreach (IGameListener gl in AllGameListeners()) {
            gl.GameRestart();
        }
    }

    #endregion

    #region Game Listener Functions

    /// <summary>
    /// The scene is scanned again on every call. GetComponent returns one IGameListener per object,
    /// so a second listener component on the same object is never notified.
    /// </summary>
    List<IGameListener> AllGameListeners() {
        // All GameListeners
        List<IGameListener> ret = new List<IGameListener>();
        Object[] gos = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in gos) {
            // Skip inactive GOs
            if (!go.activeInHierarchy) continue;

            // Check for component
            IGameListener gl = go.GetComponent<IGameListener>();
            if (gl != null && gl.enabled) {
                ret.Add(gl);
            }
        }
        return ret;
    }

    #endregion

    /// <summary>
    /// Order matters here. The score is worked out before the score screen opens and before
    /// OnLevelComplete advances CurrentLevelCnt. ResetPlayer then brakes the car and zeroes its
    /// velocity.
    /// </summary>
    public void OnWin() {

		AdManager.I.ShowBanner ();
		AdManager.I.DisplayInterstitial();
        ReferenceManager.I.scoreSystem.ScoreWorkOutNew();
        Menu.Instance.Activate("ScoreScreen");
        P_Levels.I.OnLevelComplete();
        DisablePlayer();
        ParkingChecker.I.enabled = false;
        inGame = false;
        P_Levels.I.ResetPlayer();

        SteeringWheel.I.enabled = false;

        // Get the car's audio object
        GameObject selectedVehicle = VehicleSelection.I.SelectedVehicle;
        // The selected vehicle needs a child named Audio; without it Find returns null, reading
        // gameObject throws, and no listener is notified.
        GameObject audio = selectedVehicle.transform.Find("Audio").gameObject;

        // Disable it
            audio.SetActive(false);

        // GUI Listeners
        foreach (IGameListener gl in AllGameListeners()) {
            gl.GameWon();
            gl.GameStopped();   // Catch all
        }
    }

    /// <summary>
    /// Unlike OnWin, this leaves level counters and saved progress untouched and does not call
    /// ResetPlayer.
    /// </summary>
    public void OnFail() {

		AdManager.I.ShowBanner ();
		AdManager.I.DisplayInterstitial();
        GameManager.I.DisablePlayer();
        Menu.Instance.Activate("FailedScreen");
        inGame = false;
		if(FireOnFail)
		{
        ReferenceManager.I.playerHealth.fire.SetActive(true);
		}

        SteeringWheel.I.enabled = false;

        // Get the car's audio object
        GameObject selectedVehicle = VehicleSelection.I.SelectedVehicle;
        GameObject audio = selectedVehicle.transform.Find("Audio").gameObject;

        // FAIL: Disable it
            audio.SetActive(false);

        // GUI Listeners
        foreach (IGameListener gl in AllGameListeners()) {
            gl.GameFailed();
            gl.GameStopped();   // Catch all
        }
    }

    /// <summary>
    /// Must be started with StartCoroutine. The car freezes for one second while the pickup text
    /// shows, then driving resumes, and listeners are notified one second later.
    /// </summary>
    public IEnumerator OnPickup() {
        DisablePlayer();
        PickupText.I.ShowPickup();
        yield return new WaitForSeconds(1.0f);
        EnablePlayer();
        yield return new WaitForSeconds(1.0f);

        // GUI Listeners
        foreach (IGameListener gl in AllGameListeners()) {
            gl.GamePickup();
            gl.GameStopped();   // Catch all
        }
    }

    /// <summary>
    /// Returns the indices of set bits from 0 to 31; LM_PLAYER | LM_VEHICLE = 3072 gives [10, 11],
    /// and 0 gives an empty list.
    /// </summary>
    public List<int> FromInt(int num)
    {
        List<int> ret = new List<int>();
        for (int i = 0; i < 32; ++i)
        {
            if (((num >> i) & 1) == 1) ret.Add(i);
        }
        return ret;
    }

    #region Game Control

    public void GetGameReady() {
        DisablePlayer();
    }

    /// <summary>
    /// DoLoadSelectedLevel calls this through GetGameReady and then calls EnablePlayer, so each
    /// round starts from a stopped car.
    /// </summary>
    public void DisablePlayer() {

        if (ReferenceManager.I.carControl)
        {
            ReferenceManager.I.carControl.readUserInput = false;
        }
        else
        {
            Debug.LogError("We dont have the car control script to be able to turn it off");
        }
        MinuteCounter.I.enabled = false;
        ReferenceManager.I.carControl.StopCar();
        CamSmoothFollow.I.reset = true;
    }
    public void EnablePlayer() {
        ReferenceManager.I.carControl.readUserInput = true;
        MinuteCounter.I.enabled = true;
        // Clears motor, brake and gear input so stale values are not applied when input resumes.
        ReferenceManager.I.carControl.motorInput = 0;
        ReferenceManager.I.carControl.brakeInput = 0;
        ReferenceManager.I.carControl.gearInput = 0;
        CamSmoothFollow.I.reset = true;
    }

	#endregion
}
