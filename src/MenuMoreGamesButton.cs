using UnityEngine;

/// <summary>
/// A button that opens the more-games page.
/// </summary>
public class MenuMoreGamesButton : MenuControl
{
    public BackgroundType Background;
    public Texture2D CustomBackground;
    GUIStyle Style;

    public override void Init()
    {
        Style = new GUIStyle();
        if (Background == BackgroundType.NormalBackground)
            Style.normal.background = Menu.MenuStyle.Button;
        else if (Background == BackgroundType.LevelBackground)
            Style.normal.background = Menu.MenuStyle.LevelButton;
        else if (Background == BackgroundType.CustomBackground)
            Style.normal.background = CustomBackground;
    }

    public override void Draw()
    {
        if (GUI.Button(Position, "", Style) && !Menu.Loading)
        {
            SoundManager.Instance.PlayClick();
            LinkManager.I.MoreGames();
        }
    }
}
