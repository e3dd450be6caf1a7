/*
 * Checks the game's helper scripts on the loaded Game level. It covers link and logo actions whose
 * result depends on Application.absoluteURL, which logos show, the banner click and share post,
 * objects kept only on some platforms, the interface lookups on Transform, and health damage. Each
 * test starts from the empty scene and reset state that GameTest prepares. It reads its results
 * from Application.opened, Debug.messages and the active flags of objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : GameTest
{
    [Fact]
    public void LinksOpenUnlessThePageIsOnAnExcludedHost()
    {
        Load("Game");
        LinkManager links = LinkManager.I;
        links.ClickedLogo();
        links.MoreGames();
        Assert.Equal(new[] { "https://games.example/", "https://games.example/more" }, Application.opened);

        // Clearing between steps leaves only the pages opened since. On a bratalin.com page the
        // logo and more-games links open nothing, while the Y8 link still opens its page.
        Application.opened.Clear();
        Application.absoluteURL = "https://bratalin.com/game";
        links.MoreGames();
        links.ClickedLogo();
        links.Y8();
        Assert.Equal(new[] { "https://y8.example/" }, Application.opened);

        Application.opened.Clear();
        // On the licensing site only the logo link is held back; MoreGames still opens its page.
        Application.absoluteURL = "http://www.flashgamelicense.com/view";
        links.ClickedLogo();
        links.MoreGames();
        Assert.Equal(new[] { "https://games.example/more" }, Application.opened);
    }

    [Fact]
    public void LogosHideOnTheLicensingSiteAndY8ShowsOnlyOnY8Pages()
    {
        Load("Game");
        Assert.True(LinkManager.I.BratalinLogos[0].activeSelf);
        Assert.False(LinkManager.I.y8.activeSelf);

        // Each URL change is followed by a reload of Game, so the logos are set up again for the
        // new page before they are checked.
        Application.absoluteURL = "https://www.flashgamelicense.com/view";
        Load("Game");
        Assert.False(LinkManager.I.BratalinLogos[0].activeSelf);

        Application.absoluteURL = "https://www.y8.com/games/parking";
        Load("Game");
        Assert.True(LinkManager.I.y8.activeSelf);
        Assert.True(LinkManager.I.BratalinLogos[0].activeSelf);
    }

    [Fact]
    public void BannerClickAndTwitterPostReachThePage()
    {
        Load("Game");
        Find<Click>().gameObject.SendMessage("OnMouseDown");
        Assert.StartsWith("http://www.games-portal.example/", Application.opened.Single());

        GameTwitterManager.I.Post();
        // The shared address is the play page percent-encoded, with ':' as %3A, '/' as %2F, '?' as
        // %3F and '=' as %3D, wrapped in share(...).
        Assert.Equal("share(https%3A%2F%2Fgames.example%2Fplay%3Fgame%3Dparking)", Application.opened.Last());
    }

    static bool MobileControlsActive()
    {
        // A count of 1 means the PlatformDependent object is still live after the level started; 0
        // means it is gone or inactive on this platform.
        return Object.FindObjectsOfType(typeof(PlatformDependent)).Length == 1;
    }

    [Fact]
    public void PlatformDependentObjectStaysOnlyOnItsPlatforms()
    {
        Load("Game");
        Assert.False(MobileControlsActive());
        Application.platform = RuntimePlatform.Android;
        Load("Game");
        Assert.True(MobileControlsActive());
        // In the editor, listing the emulated platform keeps it whatever the platform.
        Application.platform = RuntimePlatform.WindowsEditor;
        Application.isEditor = true;
        Load("Game");
        Assert.True(MobileControlsActive());
    }

    interface IPart { }
    class PartA : MonoBehaviour, IPart { }
    class PartB : MonoBehaviour, IPart { }

    [Fact]
    public void InterfacesAreFoundOnComponentsAndOnlyInterfacesAreAsked()
    {
        GameObject go = new GameObject("parts");
        // The Light does not implement IPart, so both lookups must skip it; GetInterfaces gives
        // the matches in the order the components were added.
        go.AddComponent<Light>();
        PartA a = go.AddComponent<PartA>();
        PartB b = go.AddComponent<PartB>();
        Assert.Same(a, go.transform.GetInterface<IPart>());
        Assert.Equal(new IPart[] { a, b }, go.transform.GetInterfaces<IPart>());

        // Asking for a class instead of an interface gives null or an empty result and logs one
        // error per call, so the two calls give a count of 2.
        Assert.Null(go.transform.GetInterface<Light>());
        Assert.Empty(go.transform.GetInterfaces<Light>());
        Assert.Equal(2, Debug.messages.Count(m => m == "Error: UnityEngine.Light: is not an actual interface!"));
    }

    [Fact]
    public void DamageLowersHealthAndLosesTheGameAtZero()
    {
        Load("Game");
        Health health = Health.I;
        // Damage of 60 leaving 40 means health starts at 100 here; the next 40 reaches exactly 0,
        // and only then is the loss logged.
        health.Damage(60);
        Assert.Equal(40, health.health);
        Assert.False(Logged("Error: Lost Game"));
        health.Damage(40);
        Assert.Equal(0, health.health);
        Assert.True(Logged("Error: Lost Game"));
    }
}
