/*
 * Models a Location element that carries a Name attribute and at most one Instrument child,
 * keeping its state in the XML node held by the XidMLObject base. Setting Name or Instrument edits
 * that node and then calls Update, which runs whatever delegate an owner has assigned, so the
 * change travels upward. Each instrument this class hands out or receives is linked back to it:
 * its parents are set to this location's parents, and its update delegate is pointed at
 * UpdateInstrument_IL. Edits made through that instrument therefore replace the Instrument child
 * here and are passed on again. InstrumentLocationCollection holds these locations in a
 * NamedItemCollection.
 */
using System;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Globalization;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML.Instrumentation
{
    /// <summary>
    /// This class implements the Instrument Location
    /// interfaces.
    /// </summary>
    internal  class InstrumentLocation : XidMLObject,IInstrumentLocation
    {
        internal delegate void InstrumentUpdateDelegate_IL(IInstrument instrument);

        /// <summary>
        /// Passed to the Instrument wrapper that GetInstrument builds; it stays at the default
        /// unless the XML-string constructor supplies a version.
        /// </summary>
        private readonly SupportedXidMLVersions _version = default(SupportedXidMLVersions);

        #region Member variables
        // A delegate called when we are updated
        internal Instrument.InstrumentLocationUpdateDelegate mInstrumentLocationUpdateDelegate = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal InstrumentLocation()
        {
            // This yields a location with an empty Name attribute and no Instrument child, so
            // GetInstrument returns null until an instrument is set.
            string xml = @"<Location Name=""""/>";
            InitialiseWithXML(xml);
        }

        internal InstrumentLocation(string xml,SupportedXidMLVersions version=default(SupportedXidMLVersions))
        {
            // The version must be assigned before initialisation, since it is readonly and is only
            // read later by GetInstrument.
            _version = version;
            InitialiseWithXML(xml);
        }
        #endregion
        /// <summary>
        /// A XidML node constructor.
        /// </summary>
        internal InstrumentLocation(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator curentNavigatorState = ((XidMLNode)rootXidMLNode).RootNavigator;
            XMLNavigatorHelper lXMLNavigatorHelper = new XMLNavigatorHelper();

            // SaveState and ResetState bracket the initialisation on the same navigator object
            // that belongs to the caller's node.
            lXMLNavigatorHelper.SaveState(curentNavigatorState);

            InitialiseWithNavigator(curentNavigatorState, "Location");

            lXMLNavigatorHelper.ResetState(curentNavigatorState);
        }

        /// <summary>
        /// Basic constructor with an instrument
        /// </summary>
        /// <param name="name">Alias</param>
        /// <param name="instrument">The instrument to be associated</param>
        internal InstrumentLocation(string name, IInstrument instrument)
        {
            // The name and the instrument's outer XML are joined as text and parsed again. For
            // example, name "L1" gives <Location Name="L1"><Instrument .../></Location>. The
            // instrument passed in gets no parents or delegate here; that happens only when it is
            // read back through Instrument.
            string xml = "<Location Name=\"" + name + "\">";
            xml+=((XidMLObject)instrument).GetXPathNavigator().OuterXml;
            xml += "</Location>";
            InitialiseWithXML(xml);
        }
        #region Delegate access

        /// <summary>
        /// Sets/gets the update 
        /// delegate.
        /// </summary>
        internal Instrument.InstrumentLocationUpdateDelegate UpdateDelegate
        {
            get
            {
                return mInstrumentLocationUpdateDelegate;
            }

            set
            {
                mInstrumentLocationUpdateDelegate = value;
            }
        }
        #endregion


        #region IInstrumentLocation implementation

        /// <summary>
        /// Gets/sets the instrument location name.
        /// </summary>
        public string Name
        {
            get
            {
                return GetName();
            }

            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// Gets/sets an instrument.
        /// </summary>
        public IInstrument Instrument
        {
            get
            {
                return GetInstrument();
            }

            set
            {
                SetInstrument(value);
            }
        }

        internal IXidMLFile ParentFile
        {
            get
            {
                return GetParentXidMLFile();
            }

            set
            {
                // Save the parent file
                StoreParentXidMLFile(value);
            }
        }


        #endregion

        #region Public methods
        /// <summary>
        /// Saves the instrument's parent component.
        /// </summary>
        /// <param name="parentInstrument"></param>
        internal void StoreParentInstrument(IInstrument parentInstrument)
        {
            StoreParentComponent(parentInstrument);
        }

        /// <summary>
        /// Gets the instruments parent component.
        /// </summary>
        internal IInstrument GetParentInstrument()
        {
            return GetParentComponent() as IInstrument;
        }
        
        /// <summary>
        /// Calls the update delegate.
        /// </summary>
        internal virtual void Update()
        {
            // With no delegate assigned, changes stay in this location's own node and nothing
            // further is notified.
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Updates the component's navigator with a change by the this
        /// instrument location.
        /// </summary>
        /// <param name="component">The parent component</param>
        protected virtual void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            IXidMLNode thisLocNode = GetRootXidMLNode();

            IXidMLNode componentNode = component.GetRootXidMLNode();

            // The lookup uses the current Name, so a name of "L1" selects
            // ./Instruments/Location[@Name="L1"] under the component. After a rename, only a
            // component entry that already carries the new name will match.
            string locationPath = string.Format("./Instruments/Location[@Name=\"{0}\"]", Name);

            IXidMLNode locationNode = componentNode.SelectSingleNode(locationPath);

            if (locationNode != null)
            {
                // The matching entry is replaced by this location's node, and then the component's
                // own Update passes the change further up.
                locationNode.ReplaceSelf(thisLocNode);
                ((FtiComponent)component).Update();
            }
            else
            {
                // When no entry matches, the XPath string itself becomes the exception message.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, locationPath));
            }
        }


        /// <summary>
        /// Updates the instrument.
        /// 
        /// Called when the location's instrument gets changed.        
        /// </summary>        
        /// <param name="instrument">The instrument to update</param>
        protected virtual void UpdateInstrument_IL(IInstrument instrument)
        {
            if (instrument == null)
            {
                throw new ArgumentNullException("instrument");
            }

            IXidMLNode thisLocNode = GetRootXidMLNode();

            // Housekeeping runs again so that the instrument's parents and delegate stay attached
            // to this location after the change.
            DoInstrumentHousekeeping(instrument);

            IXidMLNode instrumentNode = ((Instrument)instrument).GetRootXidMLNode();

            string instrumentPath = string.Format("./Instrument");

            IXidMLNode instrumentHolderNode = GetNodeAtXPath(instrumentPath);

            // Swaps the existing Instrument child for the changed instrument's node, and then
            // Update lets this location's owner see the result.
            instrumentHolderNode.ReplaceSelf(instrumentNode);

            Update();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Each cast here requires the concrete Instrument class; any other IInstrument
        /// implementation raises InvalidCastException. The instrument receives this location's
        /// parent component and file rather than the location itself.
        /// </summary>
        private void DoInstrumentHousekeeping(IInstrument instrument)
        {
            // Update the parents
            ((Instrument)instrument).StoreParentComponent(GetParentComponent());
            ((Instrument)instrument).StoreParentXidMLFile(GetParentXidMLFile());
            // Add an update delegate
            ((Instrument)instrument).UpdateDelegate =
            new XidMLFile.InstrumentUpdateDelegate(UpdateInstrument_IL);
        }
        

        /// <summary>
        /// A null name is rejected before the node is touched. Otherwise an existing Name attribute
        /// is overwritten or a missing one is added, and in both cases Update follows.
        /// </summary>
        private void SetName(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            IXidMLNode instrNode = GetRootXidMLNode();

            IXidMLNode instrNameAttribute = instrNode.SelectSingleNode("./@Name");
            
            if (instrNameAttribute != null)
            {
                instrNameAttribute.Value = value;
            }
            else
            {
                instrNode.AddAttribute("Name", value);
            }

            // Update the component's navigator
            Update();
        }

        private string GetName()
        {
            // Reads the Name attribute from this location's root node.
            return GetRootXidMLNode().SelectNodeValue("./@Name");
        }

        /// <summary>
        /// There is no null check, so a null value fails inside DoInstrumentHousekeeping when a
        /// member is called on the cast instrument. An existing Instrument child is replaced;
        /// otherwise the new node is appended, so the location never holds more than one Instrument
        /// child through this path.
        /// </summary>
        private void SetInstrument(IInstrument value)
        {
            DoInstrumentHousekeeping(value);

            IXidMLNode existingInstrumentNode = GetRootXidMLNode().SelectSingleNode("./Instrument");

            if (existingInstrumentNode != null)
            {
                existingInstrumentNode.ReplaceSelf(((Instrument)value).GetRootXidMLNode());
            }
            else
            {
                GetRootXidMLNode().AppendChild(((Instrument)value).GetRootXidMLNode());
            }

            Update();
        }

        /// <summary>
        /// Every call builds a new Instrument wrapper over the current child node and links it
        /// through housekeeping, so edits through any returned wrapper reach UpdateInstrument_IL.
        /// The method returns null when no Instrument child exists.
        /// </summary>
        private IInstrument GetInstrument()
        {
            Instrument instrument = null;

            IXidMLNode instrumentNode =
                GetRootXidMLNode().SelectSingleNode("./Instrument");

            if (instrumentNode != null)
            {
                instrument = new Instrument(instrumentNode, _version);
                DoInstrumentHousekeeping(instrument);
            }

            return instrument;
        }
        #endregion

    }

    /// <summary>
    /// This class is a collection of instrument locations.
    /// Implements the IInstrumentLocationCollection.
    /// </summary>
    internal class InstrumentLocationCollection : NamedItemCollection<IInstrumentLocation>, IInstrumentLocationCollection
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public InstrumentLocationCollection()
        {

        }
    }
}
