/*
 * Menu button that forces a custom background; ChangeTexture swaps the texture and reruns Init to
 * apply it.
 */
using UnityEngine;

public class MoreGamesImageMenu : MenuMoreGamesButton
{
    public void Init()
    {
        this.Background = BackgroundType.CustomBackground;
        base.Init();
    }

    public void ChangeTexture(Texture2D t)
    {
        this.CustomBackground = t;
        this.Init();
    }
}
