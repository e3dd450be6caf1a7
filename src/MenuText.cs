/*
 * Draws a text label on a menu. Init builds one GUIStyle from the menu's shared MenuStyle and this
 * control's own fields, and Draw reuses that style on every repaint. Init must therefore run
 * before Draw, because Draw only reads Style and sets nothing. TextType picks which size and color
 * pair from MenuStyle apply.
 */
using System;
using UnityEngine;

[Serializable]
public enum TextType
{
    Text,
    Title,
    Specials
}

public class MenuText : MenuControl
{
    [MultilineAttribute] public string text;
    public int TextSize;
    public TextAnchor alignment = TextAnchor.MiddleCenter;
    public Texture2D Background;
    public TextType TextType = TextType.Title;
    /// <summary>
    /// Built by Init and read by Draw; each MenuText owns its own instance.
    /// </summary>
    private GUIStyle Style = new GUIStyle();

    #region IMenuControl implementation

    // These methods are called at start up, to initialize your control.
    // Use them for each of your controls to set up your GUIStyle and GUIContent by using the correct
    // font and image from the theme.

    public override void Init()
    {
        this.Style.alignment = this.alignment;
        this.Style.padding.left = 10;
        this.Style.padding.right = 10;
        this.Style.padding.top = 10;
        this.Style.imagePosition = ImagePosition.TextOnly;

        this.Style.font = this.Menu.MenuStyle.Font;
        if (this.TextType == TextType.Title)
        {
            this.Style.fontSize = this.Menu.MenuStyle.TitleSize;
            this.Style.normal.textColor = this.Menu.MenuStyle.TitleColor;
        }
        else if (this.TextType == TextType.Specials)
        {
            this.Style.fontSize = this.Menu.MenuStyle.SpecialSize;
            this.Style.normal.textColor = this.Menu.MenuStyle.SpecialColor;
        }
        else
        {
            this.Style.fontSize = this.Menu.MenuStyle.TextSize;
            this.Style.normal.textColor = this.Menu.MenuStyle.TextColor;
        }

        // A positive TextSize overrides the size chosen by TextType; zero or negative keeps it,
        // e.g. 0 on a Title keeps TitleSize.
        if (this.TextSize > 0)
        {
            this.Style.fontSize = this.TextSize;
        }

        // Null or empty text falls back to the GameObject's name, so the label shows that name
        // instead.
        if (this.text == null || this.text.Length == 0)
        {
            this.text = this.name;
        }

        // Without a Background texture, normal.background keeps whatever the new GUIStyle started
        // with.
        if (this.Background != null)
        {
            this.Style.normal.background = this.Background;
        }
    }

    public override void Draw()
    {
        GUI.Label(this.Position, this.text, this.Style);
    }

    #endregion
}
