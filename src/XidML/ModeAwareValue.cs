/*
 * Keeps the per-mode values of one setting in step between an XML node and an in-memory cache
 * keyed by mode id. The constructor and ResetParent fill the cache from the Value children of a
 * container element, or of the parent itself when no element name is given. Writes go to both the
 * XML and the cache, and successful writes and removals raise one of four events. Reads through
 * the indexer query the XML directly. DefaultValue, ModeValues and ModeExists answer from the
 * cache instead.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.Base;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Provides access to values that can be selected by a mode
    /// </summary>
    internal class ModeAwareValue<T> : IModeAwareValue<T> 
    {
        /// <summary>
        /// Name of the child element that wraps the Value elements; an empty name means the Value
        /// elements sit directly under the parent.
        /// </summary>
        protected readonly string _elementName;
        /// <summary>
        /// Converts element text to T on reads, and _toString does the reverse on writes, so the
        /// pair must round-trip for a stored value to read back unchanged.
        /// </summary>
        protected readonly Func<string, T> _toType; 
        protected readonly Func<T, string> _toString;
        /// <summary>
        /// Cache from mode id to value pair, filled by Initialize and kept in step by SetModeValue
        /// and RemoveMode; when two XML entries carry the same mode, the first one found is kept.
        /// </summary>
        protected readonly ConcurrentDictionary<string, IModeValuePair<T>> _modes = new ConcurrentDictionary<string, IModeValuePair<T>>(); 
        /// <summary>
        /// Node under which the container and Value elements are looked up; ResetParent may replace
        /// it.
        /// </summary>
        protected IXidMLNode _parent;

        /// <summary>
        /// Passes an empty element name, so Value elements are read from and written to the parent
        /// directly.
        /// </summary>
        internal ModeAwareValue(IXidMLNode parent, Func<string,T> toType, Func<T,string> toString)
            : this(parent, string.Empty, toType, toString)
        {
        }

        internal ModeAwareValue(IXidMLNode parent, string elementName, Func<string, T> toType, Func<T, string> toString)
        {
            _parent = parent;
            _elementName = elementName;
            _toType = toType;
            _toString = toString;

            // Must run after the fields are set, because Initialize reads _parent and
            // _elementName; a derived override of Initialize runs here too, before the derived
            // constructor body.
            Initialize();
        }

        /// <summary>
        /// The getter reads straight from the XML rather than the cache. The setter goes through
        /// SetModeValue, so a null value clears and any other value adds or updates a mode.
        /// </summary>
        public virtual T this[string mode]
        {
            get
            {
                return GetOrAddModeValue(mode);
            }
            set
            {
                SetModeValue(mode, value);
            }
        }

        public event Action<IModeValuePair<T>> ModeUpdated;

        public event Action<IModeValuePair<T>> ModeRemoved;

        public event Action<IModeValuePair<T>> ModeAdded;

        public event Action  ModeCleared;

        /// <summary>
        /// Rebinds to a new node and rebuilds the cache from it; no events are raised, so listeners
        /// are not told about modes that vanish or appear.
        /// </summary>
        internal void ResetParent(IXidMLNode parent)
        {
            _parent = parent;
            _modes.Clear();
            Initialize();
        }

        protected virtual T GetOrAddModeValue(string modeId)
        {
            if (string.IsNullOrEmpty(modeId))
            {
                throw new ArgumentNullException("modeId");
            }

            IXidMLNode node = _parent.SelectSingleNode(
                    string.Format(
                        "{0}/Value[@Mode='{1}']",
                        GetModeElementContainerXpath(),
                        modeId));

            // Mode "0" doubles as the default, so a lone Value with no attributes, such as
            // <Value>5</Value>, answers for it.
            if (node == null && modeId == "0")
            {
                node = _parent.SelectSingleNode(
                        string.Format(
                            "{0}/Value[not(@*)]",
                            GetModeElementContainerXpath()));
            }

            if (node != null)
            {
                return _toType(node.Value);
            }

            throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, "'Value' element does not exist"));
        }

        /// <summary>
        /// Reads every Value under the container into the cache; it does not clear the cache first,
        /// which is why ResetParent clears before calling it.
        /// </summary>
        protected virtual void Initialize()
        {
            if (_parent.Select(GetModeElementContainerXpath()).Any())
            {
                List<IXidMLNode> modeValues = _parent.Select(string.Format("{0}/Value", GetModeElementContainerXpath())).ToList();
                // At most one Value may lack attributes: the summed attribute count must reach the
                // count minus one, and any attribute counts, not only Mode. Example: three Value
                // elements with one attribute in total give 1 < 2 and throw; with two attributes
                // in total it passes, leaving one unattributed default.
                if (modeValues.Count > 1 && modeValues.Sum(v => v.Attributes.Count) < modeValues.Count - 1)
                {
                    throw new XidMLProcessingException(
                    string.Format("Mode attribute must be specified when more than one value for a setting has been set"));
                }

                foreach (IXidMLNode valu in modeValues)
                {
                    // The pair works out its own Mode from the node, and only the first node per
                    // mode enters the cache.
                    XidmlModeValuePair<T> modePair = new XidmlModeValuePair<T>(valu, _toType, _toString);
                    if (!_modes.ContainsKey(modePair.Mode))
                    {
                        _modes[modePair.Mode] = modePair;
                    }
                }
            }
        }

        /// <summary>
        /// Null clears, as the comment inside explains. Any other value adds the mode when it is
        /// not cached, or updates the cached pair. An empty mode is stored under key "0".
        /// </summary>
        protected virtual void SetModeValue(string mode, T value)
        {
            if (value == null)
            {
                // A null value clears every mode: the container node (or, without a container, its
                // Value elements) is deleted and the cache emptied, but only when a container is found.
                if (_modes.Any())
                {
                    IXidMLNode modeNode = _parent.SelectSingleNode(GetModeElementContainerXpath());
                    if (modeNode != null)
                    {
                        // Without an element name the container is the parent itself, and deleting
                        // it would remove the parent, so only its Value children are deleted.
                        if (string.IsNullOrEmpty(_elementName))
                        {
                            foreach (IXidMLNode valueNode in _parent.Select("./Value").ToList())
                            {
                                valueNode.DeleteSelf();
                            }
                        }
                        else
                        {
                            modeNode.DeleteSelf();
                        }
                        _modes.Clear();
                        if (ModeCleared != null)
                        {
                            ModeCleared();
                        }
                    }
                }
            }
            else
            {
                // With an empty cache, MakeNewModeValueNode creates a new Value element, inside a
                // new container when an element name is set, and that element is then tagged with
                // a Mode attribute.
                if (!_modes.Any())
                {
                    // An empty mode is cached under "0", although the raw mode text is what goes
                    // into the Mode attribute.
                    string modeId = string.IsNullOrEmpty(mode) ? "0" : mode;
                    IXidMLNode node = MakeNewModeValueNode(value, mode);
                    node.AddAttribute("Mode", mode);
                    XidmlModeValuePair<T> pair = new XidmlModeValuePair<T>(node, _toType, _toString)
                    {
                        Mode = modeId,
                        Value = value
                    };
                    _modes[modeId] = pair;
                    if (ModeAdded != null)
                    {
                        ModeAdded(pair);
                    }
                }
                else
                {
                    // Normalising here lets DefaultValue's setter, which passes an empty string,
                    // update or add the "0" entry.
                    if (string.IsNullOrEmpty(mode))
                    {
                        mode = "0";
                    }

                    if (!_modes.ContainsKey(mode))
                    {
                        // Appends to the existing container, as found when the cached modes were
                        // read or created.
                        IXidMLNode node = _parent.SelectSingleNode(GetModeElementContainerXpath()).AppendChild("Value", _toString(value));
                        node.AddAttribute("Mode", mode);
                        XidmlModeValuePair<T> pair = new XidmlModeValuePair<T>(node, _toType, _toString)
                        {
                            Mode = mode,
                            Value = value
                        };
                        _modes[mode] = pair;
                        if (ModeAdded != null)
                        {
                            ModeAdded(pair);
                        }
                    }
                    else
                    {
                        // For an existing mode, only the cached pair's Value is assigned, and then
                        // ModeUpdated is raised with that pair.
                        _modes[mode].Value = value;
                        if (ModeUpdated != null)
                        {
                            ModeUpdated(_modes[mode]);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// The result depends only on the element name: "Range" gives ./Range, and an empty name
        /// gives "." so lookups stay on the parent.
        /// </summary>
        protected virtual string GetModeElementContainerXpath(string modeId = "")
        {
            return !string.IsNullOrEmpty(_elementName) ? string.Format("./{0}", _elementName) : ".";
        }

        /// <summary>
        /// Builds the markup as text and appends it. With an element name, a fresh container is
        /// appended on each call and the Value goes inside it. Returns the node the last append
        /// gives back. Example: element name "Range" and value "4" append
        /// &lt;Range&gt;&lt;/Range&gt; and then &lt;Value&gt;4&lt;/Value&gt; within it.
        /// </summary>
        protected virtual IXidMLNode MakeNewModeValueNode(T value, string modeId)
        {
            string xml = string.Format("<Value>{0}</Value>",_toString(value));

            if (!string.IsNullOrEmpty(_elementName))
            {
                string container = string.Format("<{0}></{0}>", _elementName);
                IXidMLNode node = _parent.AppendXMLTree(container);
                return node.AppendXMLTree(xml);
            }

            return _parent.AppendXMLTree(xml);
        }

        /// <summary>
        /// Live view over the cache, not the XML.
        /// </summary>
        public IEnumerable<IModeValuePair<T>> ModeValues
        {
            get { return _modes.Values; }
        }

        /// <summary>
        /// Checks the cache only, so a Mode written to the XML by other code is not seen until
        /// ResetParent.
        /// </summary>
        public bool ModeExists(string mode)
        {
            return _modes.ContainsKey(mode);
        }

        /// <summary>
        /// An empty mode throws ArgumentNullException and an uncached one throws
        /// NonExistentModeException; otherwise the pair's node is deleted and ModeRemoved is
        /// raised.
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
        /// Any failure, including an uncached mode whose indexer lookup throws, gives false instead
        /// of an exception.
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
        /// TryRemove writes the removed pair back into the parameter; if the key is already gone,
        /// nothing is deleted and false is returned.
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

        /// <summary>
        /// Picks the only mode when there is one, then mode "0", then whichever entry the
        /// dictionary lists first (its order is not defined), and finally default(T). Example:
        /// modes "1" and "0" give the value for "0".
        /// </summary>
        public virtual T DefaultValue
        {
            get 
            {
                if (_modes.Count == 1 )
                {
                    return _modes.First().Value.Value;
                }
                else if (_modes.ContainsKey("0"))
                {
                    return _modes["0"].Value;
                }
                else if (_modes.Any())
                {
                    return _modes.First().Value.Value;
                }

                return default(T);
            }
            // Goes through SetModeValue with an empty mode, which lands on key "0".
            set
            {
                SetModeValue(string.Empty, value);
            }
        }

        /// <summary>
        /// Returns an empty string when no modes exist; otherwise returns DefaultValue converted
        /// back to text.
        /// </summary>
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
