/*
 * Draws a logo centered on a 1280 by 720 layout, calling Menu.SetMiddleCenterMatrix before each
 * draw; nothing is drawn while Logo is null.
 */
using UnityEngine;

public class SplashLogo : MonoBehaviour
{
    public Texture2D Logo;
    public int width = 500;
    public int height = 211;
    private Rect Rect;

    void Start()
    {
        this.Rect.width = this.width;
        this.Rect.height = this.height;
        // With the default 500 by 211 size, x is (1280 - 500) / 2 = 390 and y is (720 - 211) / 2 =
        // 254.5.
        this.Rect.x = (1280 - this.Rect.width)/2;
        this.Rect.y = (720 - this.Rect.height)/2;
    }

    void OnGUI()
    {
        Menu.SetMiddleCenterMatrix();

        if (this.Logo != null)
        {
            GUI.DrawTexture(this.Rect, this.Logo);
        }
    }
}
