// Stand-in declarations for the JSON library types that the game's Newtonsoft files name and the
// Newtonsoft.Json package does not make public. Nothing more than the names.
using System;

namespace Newtonsoft.Json.Converters
{
    internal interface IXmlNode
    {
    }
}

namespace Newtonsoft.Json.ObservableSupport
{
    public class AddingNewEventArgs : EventArgs
    {
    }

    public class NotifyCollectionChangedEventArgs : EventArgs
    {
    }

    public class PropertyChangingEventArgs : EventArgs
    {
    }
}
