/*
 * Checks the menu GUI through what GUI.drawn records. It covers the splash logo's scaled
 * placement, the splash loader waiting for a level that is not yet registered, which screen and
 * text size show, the sound toggle, level buttons that respect unlocking, and the cycling
 * more-games image. Drawn takes the last record with a given text, so a check made right after a
 * step sees that frame's drawing, and a missing control gives null.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static GUI.Drawn Drawn(string text) { return GUI.drawn.LastOrDefault(d => d.text == text); }

    [Fact]
    public void SplashLogoIsCentredInTheScaledMenuArea()
    {
        Load("Splash");
        // At 1280x720 the 500x211 logo is centred: x = (1280 - 500) / 2 = 390 and y = (720 - 211)
        // / 2 = 254.5.
        Assert.Equal(new Rect(390, 254.5f, 500, 211).ToString(), GUI.drawn.Single(d => d.kind == "Texture").rect.ToString());

        // Another screen scales the 1280x720 area to fit and centres it.
        Screen.width = 1920;
        Screen.height = 1440;
        Engine.Step(1 / 60f);
        // Scale is min(1920 / 1280, 1440 / 720) = 1.5, so the logo becomes 750x316.5, at x = (1920
        // - 750) / 2 = 585 and y = (1440 - 316.5) / 2 = 561.75.
        Assert.Equal(new Rect(585, 561.75f, 750, 316.5f).ToString(), GUI.drawn.Single(d => d.kind == "Texture").rect.ToString());
    }

    static void SplashFor(string level)
    {
        Application.LoadLevel("Splash");
        Engine.Step(1 / 60f);
        // Setting SceneToLoad after the first frame points the splash at a level that may not be
        // registered yet.
        Find<SplashLoading>().SceneToLoad = level;
    }

    [Fact]
    public void SplashShowsDownloadingUntilItsLevelIsThereThenWaitsWhatIsLeftOfTheDelay()
    {
        SplashFor("Later");
        Run(1);
        // While the level is missing the splash draws a download percentage, here 00%.
        Assert.NotNull(Drawn("Downloading: 00%"));

        Engine.RegisterLevel("Later", () => new GameObject("later"));
        // The level is registered at about 1 s, but it still loads only between 2.9 and 3.1 s
        // after the splash began, so the delay counts from the splash's start and not from
        // registration.
        Run(1.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Later", Application.loadedLevelName);

        // A download longer than Delay loads at once.
        SplashFor("Later2");
        Run(4);
        Engine.RegisterLevel("Later2", () => new GameObject("later"));
        // After 4 s the delay has already passed, so the level loads within a few frames of being
        // registered.
        Run(0.05f);
        Assert.Equal("Later2", Application.loadedLevelName);
    }

    [Fact]
    public void MenuShowsOneScreenAndItsTextInTheThemesStyle()
    {
        Load("Game");
        // The heading draws at size 48, and GameCompleteScreen is not yet the active screen.
        Assert.Equal(48, Drawn("Select a level").style.fontSize);
        Assert.Null(Drawn("Level complete"));

        Menu.Instance.Activate("GameCompleteScreen");
        Engine.Step(1 / 60f);
        Assert.Null(Drawn("Select a level"));
        Assert.NotNull(Drawn("Game complete"));
        // Empty text falls back to the object's name.
        Assert.NotNull(Drawn("Stars"));

        MenuText stars = Menu.Instance.transform.Find("GameCompleteScreen/Stars").GetComponent<MenuText>();
        stars.TextType = TextType.Specials;
        stars.Init();
        Engine.Step(1 / 60f);
        // Specials text draws at 36 and plain Text at 24, and a TextSize of 20 replaces the
        // theme's size. Each change is followed by Init and a frame before the size is read.
        Assert.Equal(36, Drawn("Stars").style.fontSize);
        stars.TextType = TextType.Text;
        stars.Init();
        Engine.Step(1 / 60f);
        Assert.Equal(24, Drawn("Stars").style.fontSize);
        stars.TextSize = 20;
        stars.Init();
        Engine.Step(1 / 60f);
        Assert.Equal(20, Drawn("Stars").style.fontSize);
    }

    [Fact]
    public void SoundToggleFlipsSavesAndMutesClickingOnlyOnAChange()
    {
        Load("Game");
        AudioSource click = SoundManager.Instance.GetComponent<AudioSource>();
        Run(0.5f);
        // Half a second after loading, no click has played, so the sound only sounds on a toggle.
        Assert.False(click.isPlaying);

        ClickOn("Sound");
        Assert.False(SoundManager.Instance.On);
        // Turning sound off saves 0 under the Sound key (read with a default of 1), sets the
        // listener volume to 0 and still plays the click.
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsKeys.Sound, 1));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(click.isPlaying);

        ClickOn("Sound");
        Assert.True(SoundManager.Instance.On);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void LockedLevelStartsNothingAndAnUnlockedOneStartsTheGame()
    {
        Load("Game");
        // A fresh save has only level 1 unlocked, so clicking 2 leaves the game out of play with
        // no HUD drawn.
        Assert.Equal(1, P_Levels.I.LevelUnlockedCnt);
        ClickOn("2");
        Assert.False(GameManager.I.inGame);
        Assert.Null(Drawn("HUD"));

        ClickOn("1");
        Assert.True(GameManager.I.inGame);
        Assert.Equal(1, P_Levels.I.CurrentLevelCnt);
        Assert.True(Menu.Instance.transform.Find("HUD").gameObject.activeSelf);
        AssertNoException();
    }

    [Fact]
    public void MoreGamesImageCyclesAndOpensTheMoreGamesPage()
    {
        Load("Game");
        Texture2D[] textures = Find<ImageChanger>().textures;
        // The more-games button has empty text. Its background goes from textures[0] to
        // textures[1] by 5 s and back to textures[0] by 15 s.
        Assert.Same(textures[0], Drawn("").style.normal.background);
        Run(5);
        Assert.Same(textures[1], Drawn("").style.normal.background);
        Run(10);
        Assert.Same(textures[0], Drawn("").style.normal.background);

        ClickOn("");
        Assert.Equal(new[] { "https://games.example/more" }, Application.opened);
    }
}
