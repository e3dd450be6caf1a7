/// <summary>
/// Only the type of two GameManager fields that nothing uses.
/// </summary>
public class BC
{
}
