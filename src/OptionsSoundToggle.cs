using System;
using UnityEngine;

public class OptionsSoundToggle : MenuControl
{
    // Apply this style to your toggle
    public GUIStyle Style;

    // This is the text you wish to display beside your toggle
    public String Text;

    #region IMenuControl implementation

    // This will be called each time the menu redraws
    // All implementors need to define some drawing code
    public override void Draw()
    {
        // Do the toggle drawing.
        Boolean on = GUI.Toggle(Position, SoundManager.Instance.On, Text, Style);

        // The click sounds only on a real change, so this compares against the old state before it
        // is stored below.
        if (SoundManager.Instance.On != on)
        {
            SoundManager.Instance.PlayClick();
        }

        SoundManager.Instance.On = on;
    }

    #endregion
}
