/// <summary>
/// Holds one shared constant, SpeedFactor of 3.2, and an empty constructor.
/// </summary>
public class Global
{
    public const float SpeedFactor = 3.2f;

    public Global()
    {
    }
}
