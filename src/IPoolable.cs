/// <summary>
/// Interface whose implementers must provide a single parameterless Pool method.
/// </summary>
public interface IPoolable
{
    void Pool();
}
