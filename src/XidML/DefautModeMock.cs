/*
 * Wraps a value of type T as a mode/value pair whose mode is always "0", keeping a cached copy of
 * the value next to an XidML node, and reports assignments through a callback instead of writing
 * the node.
 */
using System;

namespace IXVIVEL.XidML
{
    internal class DefautModeMock<T> : IModeValuePair<T>
    {
        private readonly Action<T> _setterCallback;
        private T _value;
        private readonly IXidMLNode _node;
        private readonly Func<T, string> _toString;

        internal DefautModeMock(IXidMLNode node, T value, Action<T> setterCallback, Func<T, string> toString)
        {
            _setterCallback = setterCallback;
            _value = value;
            _toString = toString;
            _node = node;
        }

        /// <summary>
        /// Refreshes both the cached value and the node text, converted with the supplied toString,
        /// without calling the setter callback.
        /// </summary>
        internal void UpdateWrappedNode(T value)
        {
            _value = value;
            _node.Value = _toString(value);
        }

        public string Mode
        {
            get { return "0"; }
            // Mode is fixed, so any assigned mode is discarded.
            set { return; }
        }
        public T Value
        {
            get { return _value; }
            // Assigning Value changes only the cached copy and passes it to the callback; the node
            // text is updated only through UpdateWrappedNode.
            set
            {
                _value = value;
                _setterCallback(value);
            }
        }
    }
}
