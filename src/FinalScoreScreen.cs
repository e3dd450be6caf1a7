using UnityEngine;

/// <summary>
/// Shows the stars won over all levels on the game complete screen.
/// </summary>
public class FinalScoreScreen : ALRORIOSingleton<FinalScoreScreen>
{
    public MenuText Text;

    public void UpdateGUI()
    {
        Text.text = ReferenceManager.I.scoreSystem.TotalStars + " / " + P_Levels.I.AllStarsAvailable;
    }
}
