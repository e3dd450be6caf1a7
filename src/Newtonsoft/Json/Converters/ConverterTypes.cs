/*
 * Declares internal interfaces for XML declaration and element nodes, plus an enum of date-time
 * serialization modes.
 */
using System;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Version can only be read, while Encoding and Standalone can also be set.
    /// </summary>
    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }

        string Encoding { get; set; }

        string Standalone { get; set; }
    }

    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);

        string GetPrefixOfNamespace(string namespaceURI);
    }

    public enum JsonDateTimeSerializationMode
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3
    }
}
