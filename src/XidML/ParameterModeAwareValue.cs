/*
 * Stores the mode values of one parameter in a Modes/Mode layout, where each mode is a Mode
 * element with an ID attribute that holds an element named by _elementName. It reuses the base
 * cache and constructor but overrides reading, loading, writing and XPath building for this
 * layout. It also hides the base events, removal methods and queries with its own. Documents that
 * hold the element directly under the parent are loaded as a DefautModeMock entry, whose action
 * rewrites the value into the Modes layout.
 */
using IXVIVEL.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides access to mode-dependant values
    /// </summary>
    internal class ParameterModeAwareValue<T> : ModeAwareValue<T>, IModeAwareValue<T>
    {
        /// <summary>
        /// The base constructor runs the overridden Initialize, so the cache is filled for the
        /// Modes layout before this body runs.
        /// </summary>
        internal ParameterModeAwareValue(IXidMLNode parent, string elementName, Func<string, T> toType, Func<T, string> toString) : base(parent, elementName, toType, toString)
        {
        }

        /// <summary>
        /// These events hide the base ones; this class's overrides raise these. The class
        /// implements IModeAwareValue again, so subscribers through the interface get these.
        /// </summary>
        public new event Action<IModeValuePair<T>> ModeUpdated;

        public new event Action<IModeValuePair<T>> ModeRemoved;

        public new event Action<IModeValuePair<T>> ModeAdded;

        public new event Action ModeCleared;

        /// <summary>
        /// Writing mode "0" while the cache holds the legacy DefautModeMock assigns to the mock
        /// instead of adding a Modes entry; other writes go through SetModeValue.
        /// </summary>
        public override T this[string mode]
        {
            get
            {
                return GetOrAddModeValue(mode);
            }
            set
            {
                if (mode == "0" && _modes.ContainsKey("0") && _modes["0"] is DefautModeMock<T>)
                {
                    (_modes["0"] as DefautModeMock<T>).Value = value;
                }
                else
                {
                    SetModeValue(mode, value);
                }
            }
        }

        protected override T GetOrAddModeValue(string modeId)
        {
            if (string.IsNullOrEmpty(modeId))
            {
                throw new ArgumentNullException("modeId");
            }

            IXidMLNode node = _parent.SelectSingleNode(
                    string.Format(
                        "./Modes/Mode[@ID='{0}']/{1}",
                        modeId, _elementName));

            if (node == null && modeId == "0")
            {
                // The path is just the element name, a relative child step matching the legacy
                // form that has no Modes wrapper.
                node = _parent.SelectSingleNode(
                    string.Format(
                        "{0}",
                        _elementName));
            }

            if (node != null)
            {
                return _toType(node.Value);
            }

            throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, "'Value' element does not exist"));
        }

        /// <summary>
        /// Loads every mode entry, or, when no Modes entries exist, wraps a legacy element as the
        /// default.
        /// </summary>
        protected override void Initialize()
        {
            if (_parent.Select(GetModeElementContainerXpath()).Any())
            {
                List<IXidMLNode> modeValues = _parent.Select(GetModeElementContainerXpath()).ToList();
                // Mode IDs come from the parent Mode element of each entry.
                IEnumerable<string> distinctModeIds = modeValues.Select(v=>v.ParentNode.GetAttributeValue("ID")).Distinct();

                // Example: two Mode elements that both have ID "1" and each hold the element give
                // one distinct ID for two entries, so loading throws.
                if (modeValues.Count > 1 && distinctModeIds.Count() != modeValues.Count)
                {
                    throw new XidMLProcessingException(
                    string.Format("All modes must have a unqiue ID"));
                }

                foreach (IXidMLNode valu in modeValues)
                {
                    XidmlParameterModeValuePair<T> modePair = new XidmlParameterModeValuePair<T>(valu, _toType, _toString, _elementName);
                    if (!_modes.ContainsKey(modePair.Mode))
                    {
                        _modes[modePair.Mode] = modePair;
                    }
                }
            }
            else
            {
                //Work around for legacy files. Is there an element, without a Mode ID?
                //If there is we want to delete it and replace it.
                IXidMLNode node = _parent.SelectSingleNode(string.Format("./{0}",_elementName));
                if (node != null)
                {
                    // The mock's action, when run with a new value, deletes the legacy element,
                    // empties the cache and writes the value as mode "0" in the Modes layout.
                    DefautModeMock<T> mock = new DefautModeMock<T>(node, _toType(node.Value), 
                    v =>
                    {
                        node.DeleteSelf();
                        _modes.Clear();
                        SetModeValue("0", v);
                    }, _toString);

                    _modes[mock.Mode] = mock;
                }
            }
        }

        /// <summary>
        /// Null removes one mode, as the comment inside explains. Any other value is written to the
        /// XML by MakeNewModeValueNode and a new pair replaces the cache entry, so new and existing
        /// modes alike raise ModeAdded here and never ModeUpdated.
        /// </summary>
        protected override void SetModeValue(string mode, T value)
        {
            if (value == null)
            {
                if (_modes.Any())
                {
                    // Here the path is narrowed to the given mode (or the default one), and only
                    // that mode is dropped from the cache.
                    string modeId = string.IsNullOrEmpty(mode) ? (_modes.ContainsKey("0") ? "0" : _modes.Keys.First()) : mode;
                    IXidMLNode modeNode = _parent.SelectSingleNode(GetModeElementContainerXpath(modeId));
                    // If the element is missing from the XML, the cache is left as it is and no
                    // event fires.
                    if (modeNode != null)
                    {
                        // Only the parameter element is deleted; its Mode parent stays in the XML.
                        modeNode.DeleteSelf();
                        IModeValuePair<T> removed;
                        if (_modes.TryRemove(modeId, out removed) && ModeRemoved != null)
                        {
                            ModeRemoved(removed);
                        }
                        // ModeCleared follows ModeRemoved only when this removal emptied the
                        // cache.
                        if (!_modes.Any() && ModeCleared != null)
                        {
                            ModeCleared();
                        }
                    }
                }
            }
            else
            {
                string modeId = string.IsNullOrEmpty(mode) ? "0" : mode;
                              
                var parametersNode = MakeNewModeValueNode(value, modeId);
                
                // MakeNewModeValueNode returns the Modes node, so the pair's element is found
                // relative to it.
                XidmlParameterModeValuePair<T> pair = new XidmlParameterModeValuePair<T>(parametersNode.SelectSingleNode(string.Format("./Mode[@ID='{0}']/{1}", modeId, _elementName)), _toType, _toString, _elementName);
                _modes[modeId] = pair;
                if (ModeAdded != null)
                {
                    ModeAdded(pair);
                }
                
            }

        }

        /// <summary>
        /// Makes sure the XML holds this mode's value, building only what is absent: the whole
        /// Modes tree, one Mode element or one parameter element; if all of them exist, the
        /// element's text is set. Returns the Modes node. Example: modeId "2", element "Gain",
        /// value "5" and no Modes give &lt;Modes&gt;&lt;Mode
        /// ID="2"&gt;&lt;Gain&gt;5&lt;/Gain&gt;&lt;/Mode&gt;&lt;/Modes&gt;.
        /// </summary>
        protected override IXidMLNode MakeNewModeValueNode(T value, string modeId)
        {
            string parametersXml = string.Empty;
            IXidMLNode parameters = _parent.SelectSingleNode("./Modes");
            if (parameters == null)
            {
                //We don't have a parameters element so we want to add the Parameters XML into to the Config node.
                parametersXml = string.Format("<Modes><Mode ID=\"{0}\"><{1}>{2}</{1}></Mode></Modes>", modeId, _elementName, _toString(value));
                parameters = _parent.AppendXMLTree(parametersXml);
            }
            else
            {
                //Get the Mode that we want.
                IXidMLNode separationMode = _parent.SelectSingleNode(string.Format("./Modes/Mode[@ID='{0}']", modeId));

                if (separationMode == null)
                {
                    parametersXml = string.Format("<Mode ID=\"{0}\"><{1}>{2}</{1}></Mode>", modeId, _elementName, _toString(value));
                    parameters.AppendXMLTree(parametersXml);
                }
                else
                {
                    IXidMLNode separationParameter = _parent.SelectSingleNode(string.Format("./Modes/Mode[@ID='{0}']/{1}", modeId, _elementName));
                    if (separationParameter == null)
                    {
                        parametersXml = string.Format("<{0}>{1}</{0}>", _elementName, _toString(value));
                        separationMode.AppendXMLTree(parametersXml);
                    }
                    else
                    {
                        separationParameter.SetValue(_toString(value));
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Hides the base member with the same result, read from the shared cache.
        /// </summary>
        public new IEnumerable<IModeValuePair<T>> ModeValues
        {
            get { return _modes.Values; }
        }

        public new bool ModeExists(string mode)
        {
            return _modes.ContainsKey(mode);
        }

        /// <summary>
        /// Hides the base RemoveMode so that the private helper below raises this class's
        /// ModeRemoved event rather than the base one.
        /// </summary>
        public void RemoveMode(string mode)
        {
            if (string.IsNullOrEmpty(mode))
            {
                throw new ArgumentNullException("mode");
            }

            if (!_modes.ContainsKey(mode))
            {
                throw new NonExistentModeException(string.Format("{0}", mode));
            }

            RemoveMode(_modes[mode]);
        }

        /// <summary>
        /// Returns false for an empty mode or any failure, including an uncached mode.
        /// </summary>
        public bool TryRemoveMode(string mode)
        {
            if (string.IsNullOrEmpty(mode))
            {
                return false;
            }

            try
            {
                RemoveMode(_modes[mode]);
            }
            catch
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Works like the base helper but raises the event declared in this class; the removed pair
        /// is cast to XidmlModeValuePair&lt;T&gt; to reach its node.
        /// </summary>
        private bool RemoveMode(IModeValuePair<T> modeValuePair)
        {
            if (_modes.TryRemove(modeValuePair.Mode, out modeValuePair))
            {
                (modeValuePair as XidmlModeValuePair<T>).Node.DeleteSelf();
                if (ModeRemoved != null)
                {
                    ModeRemoved(modeValuePair);
                }

                return true;
            }

            return false;
        }


        protected override string GetModeElementContainerXpath(string modeId = "")
        {
            return string.IsNullOrEmpty(modeId) ? string.Format("./Modes/Mode/{0}", _elementName) : 
                string.Format("./Modes/Mode[@ID='{0}']/{1}",modeId, _elementName);
        }

        /// <summary>
        /// Unlike the base, mode "0" wins over a single other mode. With only "0" it returns that,
        /// with "1" and "0" it still returns "0", and with only "1" it returns "1".
        /// </summary>
        public override T DefaultValue
        {
            get
            {
                if (_modes.ContainsKey("0"))
                {
                    return _modes["0"].Value;
                }
                else if (_modes.Count == 1)
                {
                    return _modes.First().Value.Value;
                }
                else if (_modes.Any())
                {
                    return _modes.First().Value.Value;
                }

                return default(T);
            }
            set
            {
                // A lone legacy entry is updated through the mock's UpdateWrappedNode; otherwise
                // the value is written as mode "0" into the Modes layout.
                if (_modes.Count == 1 && _modes.ContainsKey("0") && _modes["0"] is DefautModeMock<T>)
                {
                    (_modes["0"] as DefautModeMock<T>).UpdateWrappedNode(value);
                }
                else
                {
                    SetModeValue(string.Empty, value);
                }
            }
        }

        public override string ToString()
        {
            if (_modes.Any())
            {
                return _toString(DefaultValue);
            }

            return string.Empty;
        }
    }
}
