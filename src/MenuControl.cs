using UnityEngine;

/// <summary>
/// A control on a menu screen. Offset and Size are in the 1280x720 menu area, and Alignment picks
/// the corner, edge or centre that Offset starts from.
/// </summary>
public abstract class MenuControl : MonoBehaviour
{
    public MenuAlignment Alignment = MenuAlignment.MiddleCenter;
    public Vector2 Offset;
    public Vector2 Size = new Vector2(200, 60);

    public Menu Menu
    {
        get { return Menu.Instance; }
    }

    public virtual void Init()
    {
    }

    public abstract void Draw();

    public Rect Position
    {
        get
        {
            int column = (int)Alignment % 3;
            int row = (int)Alignment / 3;
            float x = column == 0 ? 0 : column == 1 ? (1280 - Size.x) / 2 : 1280 - Size.x;
            float y = row == 0 ? (720 - Size.y) / 2 : row == 1 ? 0 : 720 - Size.y;
            return new Rect(x + Offset.x, y + Offset.y, Size.x, Size.y);
        }
    }
}
