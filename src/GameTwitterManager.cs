/*
 * Shares WebLink from a web build by calling the hosting page's JavaScript function share with the
 * URL-escaped link.
 */
using UnityEngine;

public class GameTwitterManager : ALRORIOSingleton<GameTwitterManager>
{
	public static string screenshotFilename = "twitter.png";
	
	public string ConsumerKey;
	public string ConsumerSecret;
	public bool PostImage;
	
	[Header("Twitter (Web)")]
	public string WebLink;
	
	//for twitter
	public string postText = "Check out this fancy game http://games.example!";

	public void Post()
	{
		Application.ExternalCall("share", WWW.EscapeURL(WebLink));
	}
}
