using UnityEngine;

/// <summary>
/// Opens external links from menu buttons and shows or hides branding objects depending on the page
/// address the game runs from. Start reads the address once to toggle the logo objects and the y8
/// object. Each click handler then checks Application.absoluteURL again. If the address contains a
/// host string that the handler checks, it returns early; otherwise it opens its configured URL
/// with Application.OpenURL.
/// </summary>
public class LinkManager : ALRORIOSingleton< LinkManager>
{
    public string MoreGamesURL;      // Website for more games
    public string MoreGamesURLios;      // Website for more games
    public string MoreGamesURLandroid;      // Website for more games

    public string PreloaderURL;     // Preloader URL
    public string LogoURL;          // Logo URL

    public string LoadingScreenURL;			// Loading Screen Link

    public string FaceBookURL;      // FaceBook URL
    public string TwitterURL;       // Twitter URL
    public string Y8URL;       // Y8 URL
	public string TaldeMexURL;       // TaldeMex URL
	 
    //used for developer links check
    public string currentURL;

    [Tooltip("This is the link that the player will be re-directed too IF the press yes, check code for an example")]
    public string RateURLandroid;   // Bratalin page for rating

    [Tooltip("This is the link that the player will be re-directed too IF the press yes")]
    public string RateURLios;   // Bratalin page for rating

    //y8 game gameobject
    public GameObject y8;

    //bratalin logos
    public GameObject[] BratalinLogos;

    void Start()
    {


        // The handlers below read Application.absoluteURL directly, not this copy.
        currentURL = Application.absoluteURL;

        // Both scheme prefixes are tested because Contains matches exact text. A match on either
        // hides every object in BratalinLogos.
        if (Application.absoluteURL.Contains("http://www.flashgamelicense.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com")) { 
            foreach (GameObject logo in BratalinLogos)
            {
                logo.SetActive(false);
            }

        }

        //if the game object has not been assigned we dont want to disable it
        if (!y8)
            Debug.LogWarning("y8 lgame object not set");
        else
        {
            // When y8 is assigned, its scene state is always overridden: it is shown only if the
            // address contains the host string and hidden otherwise.
            if (Application.absoluteURL.Contains("y8.com"))
            {
                y8.SetActive(true);
            }
            else
            {
                y8.SetActive(false);
            }
        }
    }

    public void ClickedLoadingScreen()
    {


        // Only one host string is checked here, compared with three in Preloader and the handlers
        // after it.
        if (Application.absoluteURL.Contains("bratalin.com"))
        {
            return;
        }

        Application.OpenURL(LoadingScreenURL);

    }

    public void MoreGames()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
        {
            return;
        }

        Application.OpenURL(MoreGamesURL);
    }

    /// <summary>
    /// Preloader, ClickedLogo, ClickedFaceBook and ClickedTwitter share one rule: any of three host
    /// strings in the address suppresses the link.
    /// </summary>
    public void Preloader()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }

        Application.OpenURL(PreloaderURL);
    }

    public void ClickedLogo()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }

        Application.OpenURL(LogoURL);

    }

    public void ClickedFaceBook()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }

        Application.OpenURL(FaceBookURL);
    }

    public void ClickedTwitter()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }

        Application.OpenURL(TwitterURL);
    }

    public void Y8()
    {
        // Opens Y8URL on any address, with no host check.
        Application.OpenURL(Y8URL);
    }
}
