/// <summary>
/// Generic contract to turn class instances into strings and back, deep-copy them, and expose Ext.
/// </summary>
public interface ISerializer<T> where T : class
{
    T DeserializeFromString(string objectData);

    string SerializeToString(T objectToSerialize);

    T DeepCopy(T objectToCopy);

    string Ext { get; }
}
