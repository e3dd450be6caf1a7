using System;
using UnityEngine;

/// <summary>
/// The menu's theme: fonts, sizes, colours and button backgrounds.
/// </summary>
[Serializable]
public class MenuStyle
{
    public Font Font;

    public int TitleSize;
    public Color TitleColor;
    public int SpecialSize;
    public Color SpecialColor;
    public int TextSize;
    public Color TextColor;

    public Texture2D Button;
    public Texture2D LevelButton;
    public Texture2D LevelButtonTap;
    public Texture2D LevelButtonDisabled;
    public int LevelButtonTextSize;
    public Color LevelButtonTextColor;
}
