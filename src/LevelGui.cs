using UnityEngine;

/// <summary>
/// Draws one level-select button and starts its level when the button is clicked while unlocked.
/// </summary>
public class LevelGui : MenuControl
{
	string Text;
	GUIStyle Style, StyleLocked;

	public int LevelNum;

	public bool IsUnlocked
	{
		get
		{
			// With the default unlocked count of 1, only level 1 passes. Completing the highest
			// unlocked level raises the count by one.
			return P_Levels.I.LevelUnlockedCnt >= LevelNum;
		}
	}

	void Awake()
	{
	}
	
	public void UpdateGui()
	{	
	}
	
	public void SetLevelNum()
	{
		// The level number comes from the GameObject name, so a button named 3 is level 3. A
		// non-numeric name makes int.Parse throw.
		LevelNum = int.Parse(name);
		Text = LevelNum.ToString();
	}

	public override void Init()
	{
		Style = new GUIStyle();
		Style.alignment = TextAnchor.MiddleCenter;		
		Style.font = Menu.MenuStyle.Font;

		Style.fontSize = Menu.MenuStyle.LevelButtonTextSize;
		Style.normal.textColor = Menu.MenuStyle.LevelButtonTextColor;
		Style.normal.background = Menu.MenuStyle.LevelButton;

		Style.active.textColor = Menu.MenuStyle.LevelButtonTextColor;
		Style.active.background = Menu.MenuStyle.LevelButtonTap;

		StyleLocked = new GUIStyle(Style);
		StyleLocked.normal.background =  Menu.MenuStyle.LevelButtonDisabled;
		StyleLocked.active.background =  Menu.MenuStyle.LevelButtonDisabled;
	}

	public override void Draw()
	{
		OnDraw();
	}

	public virtual void OnDraw()
	{
		// GUI.Button is evaluated first, so the button is always drawn. Clicks are ignored while
		// the menu is loading. A locked button still plays the click, but OnClick does nothing.
		if (GUI.Button(Position, Text, IsUnlocked ? Style: StyleLocked) && !Menu.Loading)
		{
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}

	public void OnClick()
	{
		if(IsUnlocked)
		{
			P_Levels.I.CurrentLevelCnt = LevelNum;
			P_Levels.I.UpdateAllLevelGui();
			GameManager.I.StartGame();
		}
	}
}
