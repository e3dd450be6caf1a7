using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class UnityExtensions
{
    /// <summary>
    /// Gets the interface.
    /// </summary>
    /// <returns>
    /// The interface.
    /// </returns>
    /// <param name='inObj'>
    /// The First Object on the Component that inherits from the Spcified interface.
    /// </param>
    /// <typeparam name='T'>
    /// The 1st type parameter.
    /// </typeparam>
    public static T GetInterface<T>(this Component inObj) where T : class
    {
        // OfType<T> would also match class types; this check limits T to interfaces, and on
        // failure it logs and returns null.
        if (!typeof (T).IsInterface)
        {
            Debug.LogError(typeof (T).ToString() + ": is not an actual interface!");
            return null;
        }

        // Takes the first match in component order, or null if none matches.
        return inObj.GetComponents<Component>().OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Gets the interfaces.
    /// </summary>
    /// <returns>
    /// The interfaces.
    /// </returns>
    /// <param name='inObj'>
    /// All objects that inherit from the interface in the Component
    /// </param>
    /// <typeparam name='T'>
    /// The 1st type parameter.
    /// </typeparam>
    public static IEnumerable<T> GetInterfaces<T>(this Component inObj) where T : class
    {
        if (!typeof (T).IsInterface)
        {
            Debug.LogError(typeof (T).ToString() + ": is not an actual interface!");
            // Returns an empty sequence rather than null, so callers can always enumerate the
            // result.
            return Enumerable.Empty<T>();
        }

        // GetComponents runs now, but the OfType filtering is deferred until the result is
        // enumerated.
        return inObj.GetComponents<Component>().OfType<T>();
    }
}
