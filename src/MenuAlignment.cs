/// <summary>
/// Nine alignment positions: three rows (middle, top, bottom) of left, center and right.
/// </summary>
public enum MenuAlignment
{
    MiddleLeft = 0,
    MiddleCenter = 1,
    MiddleRight = 2,
    TopLeft = 3,
    TopCenter = 4,
    TopRight = 5,
    BottomLeft = 6,
    BottomCenter = 7,
    BottomRight = 8
}
