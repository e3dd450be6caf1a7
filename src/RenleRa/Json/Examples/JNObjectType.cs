/*
 * Enum telling base-class objects apart from sub-class objects in JSON examples.
 */
namespace RenleRa.Json.Examples
{
    public enum JNObjectType
    {
        BaseClass = 0,
        SubClass = 1
    }
}
