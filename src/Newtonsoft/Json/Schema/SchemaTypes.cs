/*
 * Declares how a schema lacking an id is given one, plus the validation event delegate.
 */
namespace Newtonsoft.Json.Schema
{
    public enum UndefinedSchemaIdHandling
    {
        None = 0,
        UseTypeName = 1,
        UseAssemblyQualifiedName = 2
    }

    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
