/*
 * Declares serialization contracts: resolving a Type to its JsonContract, getting and setting
 * member values on a target, metadata class lookup, and a params constructor delegate.
 */
using System;

namespace Newtonsoft.Json.Serialization
{
    public interface IContractResolver
    {
        JsonContract ResolveContract(Type type);
    }

    internal interface IMetadataTypeAttribute
    {
        Type MetadataClassType { get; }
    }

    public interface IValueProvider
    {
        void SetValue(object target, object value);

        object GetValue(object target);
    }

    public delegate object ObjectConstructor<T>(params object[] args);
}
