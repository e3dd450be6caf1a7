/*
 * Plays rounds of the parking game on the Game level. Starting a level readies the selected
 * vehicle, HUD, camera and timers; input drives the car; parking in the spot or running out of
 * time ends the round with stars, saved progress and a screen. Events() filters Debug.messages
 * down to the round's event names, so tests can check the order in which they were logged.
 * StartLevel loads, sets the current level and calls StartGame directly instead of clicking the
 * menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>
    /// Read afresh on each access, so it follows a change of the selected vehicle.
    /// </summary>
    static GameObject Car { get { return VehicleSelection.I.SelectedVehicle; } }
    static bool Shown(string screen) { return Menu.Instance.transform.Find(screen).gameObject.activeSelf; }

    static string[] Events()
    {
        string[] names = { "GameStart", "GameRestart", "GamePickup", "GameWon", "GameFailed", "GameStopped" };
        // Keeps only the listed names, in logged order; all other log lines are dropped.
        return Debug.messages.Where(names.Contains).ToArray();
    }

    static void StartLevel(int level)
    {
        Load("Game");
        P_Levels.I.CurrentLevelCnt = level;
        GameManager.I.StartGame();
    }

    [Fact]
    public void StartingALevelReadiesTheVehicleAndTheRound()
    {
        Load("Game");
        // Moving the car first shows that starting puts it back at the level's start, (200, 0, 0).
        Car.transform.position = new Vector3(150, 0, 50);
        ClickOn("1");
        // Starting hides the banner, turns on the car's Audio child and the HUD, points the camera
        // at the car and enables the timer, parking check and wheel, with brake and handbrake
        // fully on.
        Assert.False(AdManager.I.BannerShown);
        Assert.True(Car.transform.Find("Audio").gameObject.activeSelf);
        Assert.Equal(new Vector3(200, 0, 0), Car.transform.position);
        Assert.True(Shown("HUD"));
        Assert.Same(Car.transform, CamSmoothFollow.I.target);
        Assert.True(MinuteCounter.I.enabled && ParkingChecker.I.enabled && SteeringWheel.I.enabled);
        CarControl car = ReferenceManager.I.carControl;
        Assert.True(car.brakeInput == 1 && car.handbrakeInput == 1 && car.readUserInput);
        // After one frame the camera sits at the car's (200, 0, 0) plus (0, 3, -3).
        Engine.Step(1 / 60f);
        // The camera jumps behind the vehicle.
        Assert.Equal(new Vector3(200, 3, -3), CamSmoothFollow.I.transform.position);

        // Restarting logs GameRestart after GameStart and must raise no exception.
        GameManager.I.RestartGame();
        Assert.Equal(new[] { "GameStart", "GameRestart" }, Events());
        AssertNoException();
    }

    [Fact]
    public void AnotherVehicleChosenInTheGarageIsTheOneReadied()
    {
        Load("Game");
        // The copy at the same pose becomes index 1, and the saved garage choice of 1 makes
        // StartGame ready that car instead, including its PlayerHealth reference.
        GameObject second = (GameObject)Object.Instantiate(Car, Car.transform.position, Car.transform.rotation);
        VehicleSelection.I.vehicles = new[] { Car, second };
        PlayerPrefs.SetInt(PlayerPrefsKeys.GarageSelectedCar, 1);
        GameManager.I.StartGame();
        CarControl car = second.GetComponent<CarControl>();
        Assert.True(car.brakeInput == 1 && car.handbrakeInput == 1 && car.readUserInput);
        Assert.Same(second.GetComponent<PlayerHealth>(), ReferenceManager.I.playerHealth);
    }

    [Fact]
    public void VerticalDrivesTheCarAndHorizontalTurnsWheelAndCarUntilThePlayerIsDisabled()
    {
        StartLevel(1);
        Input.SetAxis("Vertical", 1);
        Run(1);
        // One second of full throttle moves the car from z 0 to about 10, checked to one decimal
        // place.
        Assert.Equal(10, Car.transform.position.z, 1);
        Input.SetAxis("Horizontal", 1);
        Run(0.5f);
        // Half a second of full right input turns the wheel to 450 degrees and moves the car right
        // of its start x of 200.
        Assert.Equal(450, SteeringWheel.I.angle);
        Assert.True(Car.transform.position.x > 200.5f);

        // While the player is disabled the car does not move, even with the axes still held;
        // enabling it again lets the car move.
        GameManager.I.DisablePlayer();
        Vector3 stopped = Car.transform.position;
        Run(0.5f);
        Assert.Equal(stopped, Car.transform.position);
        GameManager.I.EnablePlayer();
        Run(0.5f);
        Assert.NotEqual(stopped, Car.transform.position);
    }

    [Fact]
    public void ParkingInTheSpotWinsTheLevel()
    {
        StartLevel(1);
        Input.SetAxis("Vertical", 1);
        // Two seconds forward then standing still: the car rests in the spot and the win shows
        // within 1.1 s of stopping.
        Run(2);
        Input.SetAxis("Vertical", 0);
        Run(1.1f);
        Assert.True(Shown("ScoreScreen"));
        // A quick win on level 1 gives 3 stars, saves 2 as both the GUI progress and the current
        // level, takes control away and silences the car.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui"));
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
        Assert.False(Car.transform.Find("Audio").gameObject.activeSelf);
        Assert.Equal(new[] { "GameStart", "GameWon", "GameStopped" }, Events());
        AssertNoException();
    }

    [Fact]
    public void ProgressIsKeptOnAReplayAndWrapsAfterTheLastLevel()
    {
        // Saved progress of 3 unlocks levels up to 3; winning level 1 keeps it at 3 instead of
        // lowering it to 2.
        PlayerPrefs.SetInt("CurrentLevelGui", 3);
        StartLevel(1);
        GameManager.I.OnWin();
        Assert.Equal(3, P_Levels.I.LevelUnlockedCnt);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevelGui"));
        Assert.Equal(2, P_Levels.I.CurrentLevelCnt);

        GameManager.I.RestartGame();
        P_Levels.I.CurrentLevelCnt = 3;
        GameManager.I.StartGame();
        // Placing the car straight on the last level's parking spot wins that level after it
        // stands still.
        Car.transform.position = P_Levels.I.GetCurrentLevelData().ParkingPosition;
        Run(1.1f);
        Assert.True(Shown("GameCompleteScreen"));
        // The final screen shows earned stars out of 9, which is three levels at three stars each.
        Assert.Equal("6 / 9", FinalScoreScreen.I.Text.text);
        // After the last level the current level wraps to 1, while unlocking stays at 3.
        Assert.Equal(1, P_Levels.I.CurrentLevelCnt);
        Assert.Equal(3, P_Levels.I.LevelUnlockedCnt);
        // The saved value was written one higher; the next start clamps it to the last level.
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevelGui"));
        Load("Game");
        Assert.Equal(3, P_Levels.I.CurrentLevelCnt);
    }

    [Fact]
    public void StarsFollowTheTimeLimitAndTheBestIsKept()
    {
        StartLevel(1);
        ScoreSystem score = ReferenceManager.I.scoreSystem;
        // With level 1's time limit, 20 s gives 2 stars, 25 s gives 1 and 9 s gives 3; each call
        // works the stars out again from MinuteCounter.time.
        foreach (var (time, stars) in new[] { (20f, 2), (25f, 1), (9f, 3) })
        {
            MinuteCounter.I.time = time;
            score.ScoreWorkOutNew();
            Assert.Equal(stars, score.stars);
        }
        // A later call at 29 s leaves the saved best of 3 stars for level 1 in place.
        MinuteCounter.I.time = 29;
        score.ScoreWorkOutNew();
        Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1"));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevelOnce()
    {
        StartLevel(1);
        // With FireOnFail set, the failure also turns on the car's fire object.
        GameManager.I.FireOnFail = true;
        // Level 1's time runs out between 29.9 and 30.1 s; the extra second confirms that
        // GameFailed is logged only once.
        Run(29.9f);
        Assert.False(Shown("FailedScreen"));
        Run(0.2f);
        Assert.True(Shown("FailedScreen"));
        Assert.True(ReferenceManager.I.playerHealth.fire.activeSelf);
        Assert.False(Car.transform.Find("Audio").gameObject.activeSelf);
        Run(1);
        Assert.Equal(new[] { "GameStart", "GameFailed", "GameStopped" }, Events());
        AssertNoException();
    }

    [Fact]
    public void PickupFreezesThePlayerForASecondWhileItsTextShows()
    {
        StartLevel(1);
        // OnPickup is a coroutine, so it is started by hand and advanced by the frame steps.
        GameManager.I.StartCoroutine(GameManager.I.OnPickup());
        Engine.Step(1 / 60f);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
        Assert.Contains(GUI.drawn, d => d.text == "Pickup!");
        // After 1 s control returns and the text is gone, yet GamePickup is logged only within the
        // next 1.05 s, followed by GameStopped.
        Run(1);
        Assert.True(ReferenceManager.I.carControl.readUserInput);
        Assert.DoesNotContain(GUI.drawn, d => d.text == "Pickup!");
        Assert.Equal(new[] { "GameStart" }, Events());
        Run(1.05f);
        Assert.Equal(new[] { "GameStart", "GamePickup", "GameStopped" }, Events());
    }

    [Fact]
    public void SelectingAVehicleShowsItInPlaceWithTheSelectionCamera()
    {
        StartLevel(1);
        // The car is moved off its start so the check shows that SelectVehicle puts it back at
        // (200, 0, 0).
        Car.transform.position = new Vector3(210, 0, 15);
        P_Levels.I.SelectVehicle();
        Assert.False(P_Levels.I.mainCamera.activeSelf);
        Assert.True(P_Levels.I.vehicleSelectionCamera.activeSelf);
        Assert.True(Shown("VehicleSelection"));
        Assert.Equal(new Vector3(200, 0, 0), Car.transform.position);
        Assert.False(ReferenceManager.I.carControl.readUserInput);
    }

    [Fact]
    public void LayerMaskGivesItsSetBitsLowestFirst()
    {
        Load("Game");
        // FromInt lists the set bit positions from lowest up: the vehicle and obstacle masks are
        // bits 11 and 12, 0 gives none, and -1, with all 32 bits set, ends at 31.
        Assert.Equal(new[] { 11, 12 }, GameManager.I.FromInt(GameManager.LM_VEHICLE | GameManager.LM_MAP_OBSTACLE));
        Assert.Empty(GameManager.I.FromInt(0));
        Assert.Equal(31, GameManager.I.FromInt(-1).Last());
    }
}
