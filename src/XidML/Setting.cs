/*
 * Wraps one Setting XML element that has a Name child and Value children, where mode-specific
 * Value elements carry a Mode attribute. Every constructor loads the XML and then calls
 * ProcessModeValues, which builds a ModeAwareValue<string> over the root with no element name, so
 * mode values are the root's Value children. Mode reads, writes, removals and event subscriptions
 * are forwarded to that proxy. Name writes, Value writes and proxy events all call Update, which
 * hands this setting to UpdateDelegate when one is set.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.Base;
    using IXVIVEL.XidML.Common;
    using IXVIVEL.XidML.Descriptors;
    using IXVIVEL.XidML.Descriptors.Builder;
    using IXVIVEL.XidML.Instrumentation;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.XPath;

    internal class Setting : XidMLObject, ISetting
    {
        /// <summary>
        /// Mode proxy created by ProcessModeValues; the public mode members of this class forward
        /// to it, so it must exist before any of them is used.
        /// </summary>
        IModeAwareValue<string> _modesProxy;

        internal Setting()
        {
            // Starts from the default XML that the descriptor factory supplies for a setting.
            string xml = XidMLDescriptorFactory.Create().GetInstrumentDescriptor().GetSettingDescriptor().GetDefaultXML();
            this.InitialiseWithXML(xml);

            ProcessModeValues();
        }

        internal Setting(string xml)
        {
            this.InitialiseWithXML(xml);

            ProcessModeValues();
        }

        internal Setting(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // Works on the node's root navigator; its position is saved first and restored after
            // loading, so the caller's navigator is left where it was.
            XPathNavigator tempNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

            IXVIVEL.XML.XMLNavigatorHelper xmlNavigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(tempNavigator);

            this.InitialiseWithNavigator(tempNavigator, "Setting");

            ProcessModeValues();

            xmlNavigatorHelper.ResetState(tempNavigator);
        }

        internal Setting(XPathNavigator rootNavigator)
        {
            if (rootNavigator == null)
            {
                throw new ArgumentNullException("rootNavigator");
            }

            this.InitialiseWithNavigator(rootNavigator);

            ProcessModeValues();
        }

        /// <summary>
        /// Identity converters keep values as text, and each proxy event calls Update so that mode
        /// changes reach UpdateDelegate. Handlers added through this class's events sit alongside
        /// these on the same proxy.
        /// </summary>
        void ProcessModeValues()
        {
            _modesProxy = new ModeAwareValue<string>(this.GetRootXidMLNode(), s => s, s => s);
            _modesProxy.ModeAdded += m => Update();
            _modesProxy.ModeCleared += () => Update();
            _modesProxy.ModeRemoved += m => Update();
            _modesProxy.ModeUpdated += m => Update();
        }

        /// <summary>
        /// Called by Update with this setting; while it is null, changes are not reported.
        /// </summary>
        internal Instrument.SettingUpdateDelegate mSettingUpdateDelegate = null;
        internal Instrument.SettingUpdateDelegate UpdateDelegate
        {
            get { return this.mSettingUpdateDelegate; }
            set { this.mSettingUpdateDelegate = value; }
        }

        public string Name
        {
            get
            {
                return this.GetName();
            }
            set
            {
                this.SetName(value);
            }
        }

        public string Value
        {
            get
            {
                return this.GetValue();
            }
            set
            {
                this.SetValue(value);
            }
        }

        /// <summary>
        /// Null or empty names throw; otherwise the Name element is updated or appended, and then
        /// Update runs.
        /// </summary>
        private void SetName(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode rootNode = this.GetRootXidMLNode();

            IXidMLNode node = rootNode.SelectSingleNode("./Name");
            if (node != null)
            {
                node.Value = value;
            }
            else
            {
                rootNode.AppendChild("Name", value);
            }

            Update();
        }

        /// <summary>
        /// Reads the XML on each call; a missing Name element throws XidMLProcessingException.
        /// </summary>
        private string GetName()
        {
            IXidMLNode rootNode = this.GetRootXidMLNode();

            IXidMLNode node = rootNode.SelectSingleNode("./Name");
            if (node != null)
            {
                return node.Value;
            }
            else
            {
                throw new XidMLProcessingException(
                    string.Format(
                        string.Format(CultureInfo.InvariantCulture, "'Name' element does not exist")));
            }
        }

        private void SetValue(string value)
        {
            // Setting the default first goes through the mode proxy, which may add a Value
            // element; the lines below then write the Value element only when it is the sole one,
            // so both paths end on the same node.
            this.DefaultValue = value;

            IXidMLNode rootNode = this.GetRootXidMLNode();

            IXidMLNode node = rootNode.SelectSingleNode("./Value");
            if (node != null)
            {
                if (rootNode.SelectSingleNode("./Value[2]") == null)
                {
                    node.Value = value;
                }
            }
            else
            {
                rootNode.AppendChild("Value", value);
            }

            // Update may already have run through the proxy's ModeAdded or ModeUpdated event, so
            // the delegate can be called twice for one write.
            Update();
        }

        /// <summary>
        /// Comes from the proxy's DefaultValue, so with several modes it returns the sole entry,
        /// mode "0" or the first cached entry, not simply the first Value element.
        /// </summary>
        private string GetValue()
        {
            return DefaultValue;
        }

        /// <summary>
        /// Returns the text of the Value whose Mode attribute equals modeId; unlike the proxy's
        /// reader it has no fallback to an unattributed default, and it adds nothing.
        /// </summary>
        private string GetOrAddModeValue(string modeId)
        {
            if (string.IsNullOrEmpty(modeId))
            {
                throw new ArgumentNullException("modeId");
            }

            IXidMLNode rootNode = this.GetRootXidMLNode();

            IXidMLNode node =
                rootNode.SelectSingleNode(
                    string.Format(
                        "./Value[@Mode='{0}']",
                        modeId));

            if (node != null)
            {
                return node.Value;
            }
            else
            {
                throw new XidMLProcessingException(
                    string.Format(
                        string.Format(CultureInfo.InvariantCulture, "'Value' element does not exist")));
            }
        }

        /// <summary>
        /// Does nothing when no delegate is set.
        /// </summary>
        private void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }

        /// <summary>
        /// Forwards to the proxy: reads query the XML, and writes add or update a Mode-tagged Value
        /// under the root.
        /// </summary>
        public string this[string mode]
        {
            get
            {
                return _modesProxy[mode];
            }
            set
            {
                _modesProxy[mode] = value;
            }
        }

        public IEnumerable<IModeValuePair<string>> ModeValues
        {
            get { return _modesProxy.ModeValues; }
        }

        public bool ModeExists(string mode)
        {
            return _modesProxy.ModeExists(mode);
        }

        public void RemoveMode(string mode)
        {
            _modesProxy.RemoveMode(mode);
        }

        public bool TryRemoveMode(string mode)
        {
            return _modesProxy.TryRemoveMode(mode);
        }
        
        public string DefaultValue
        {
            get
            {
                return _modesProxy.DefaultValue;
            }
            set
            {
                _modesProxy.DefaultValue = value;
            }
        }

        /// <summary>
        /// The accessors attach handlers straight to the proxy, so they fire alongside the Update
        /// subscriptions made in ProcessModeValues.
        /// </summary>
        public event Action<IModeValuePair<string>> ModeUpdated
        {
            add { _modesProxy.ModeUpdated += value; }
            remove { _modesProxy.ModeUpdated -= value; }
        }

        public event Action<IModeValuePair<string>> ModeRemoved
        {
            add { _modesProxy.ModeRemoved += value; }
            remove { _modesProxy.ModeRemoved -= value; }
        }

        public event Action<IModeValuePair<string>> ModeAdded
        {
            add { _modesProxy.ModeAdded += value; }
            remove { _modesProxy.ModeAdded -= value; }
        }

        public event Action ModeCleared
        {
            add { _modesProxy.ModeCleared += value; }
            remove { _modesProxy.ModeCleared -= value; }
        }
    }
}
