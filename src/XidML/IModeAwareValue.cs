/*
 * Declares a value that has a default plus entries keyed by mode name, with events that pass the
 * affected mode-value pair to handlers.
 */
using System;
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    public interface IModeAwareValueBase
    {
        bool ModeExists(string mode);
        void RemoveMode(string mode);
        bool TryRemoveMode(string mode);
    }

    public interface IModeAwareValue<T> : IModeAwareValueBase
    {
        T this[string mode] { get; set; }
        IEnumerable<IModeValuePair<T>> ModeValues { get; }
        T DefaultValue { get; set; }

        event Action<IModeValuePair<T>> ModeUpdated;
        event Action<IModeValuePair<T>> ModeRemoved;
        event Action<IModeValuePair<T>> ModeAdded;
        /// <summary>
        /// ModeCleared passes no argument, unlike the three events above.
        /// </summary>
        event Action ModeCleared;
    }
}
