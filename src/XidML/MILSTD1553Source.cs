/*
 * Wraps a MIL-STD-1553 source element, built from a default template, a caller's XML string, or
 * the outer XML of a navigator or XidML node that must be named Source. GetRemoteTerminal reads
 * the optional RemoteTerminal child. Update forwards this object to the assigned source update
 * delegate and does nothing when none is set.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.Common.DataTypes.XidML;
    using IXVIVEL.XidML.Packages;
    using IXVIVEL.XML;
    using System.Globalization;
    using System.Xml.XPath;

    /// <summary>
    /// Concrete implementation of <see cref="IMILSTD1553Source"/>, for MIL-STD-1553 packages.
    /// </summary>
    internal class MILSTD1553Source : MILSTD1553EndPoint, IMILSTD1553Source
    {
        /// <summary>
        /// Update delegate to invoke on update of any properties of this object.
        /// </summary>
        internal Package.SourceUpdateDelegate mUpdateDelegate = null;

        internal MILSTD1553Source()
        {
            // The default source carries a SubAddress holding an Any element and no
            // RemoteTerminal, so a fresh source reports BusController.
            string sourceXML = "<Source>";
            sourceXML += "<SubAddress>";
            sourceXML += "<Any/>";
            sourceXML += "</SubAddress>";
            sourceXML += "</Source>";
            this.InitialiseWithXML(sourceXML);
        }

        internal MILSTD1553Source(string xml)
        {
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialise a new <see cref="MILSTD1553Source"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal MILSTD1553Source(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // The position is saved first and restored after OuterXml is read, leaving the
            // caller's navigator where it was.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Source")
            {
                throw new XidMLProcessingException();
            }

            // Initialisation uses the element's serialised outer text, which includes the Source
            // element itself.
            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal MILSTD1553Source(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // The cast requires an XidMLNode; another IXidMLNode type gives null here.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Source")
            {
                throw new XidMLProcessingException();
            }

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }
        /// <summary>
        /// Perform update messaging.
        /// </summary>
        internal override void Update()
        {
            if (this.UpdateDelegate != null)
            {
                // The delegate receives this source itself as its argument.
                this.UpdateDelegate(this);
            }
        }

        internal Package.SourceUpdateDelegate UpdateDelegate
        {
            get => this.mUpdateDelegate;

            set => this.mUpdateDelegate = value;
        }
        protected override MILSTD1553RemoteTerminalValues GetRemoteTerminal()
        {
            var remoteTerminalNode = this.GetNodeAtXPath("./RemoteTerminal");

            // A source without a RemoteTerminal element reports BusController, while
            // MILSTD1553Destination reports NotApplicable for the same case.
            if (remoteTerminalNode == null)
            {
                return MILSTD1553RemoteTerminalValues.BusController;
            }
            else
            {
                // A present element with empty text throws rather than falling back to the
                // default.
                if (string.IsNullOrEmpty(remoteTerminalNode.Value))
                {
                    throw new XidMLProcessingException(
                                             string.Format(CultureInfo.InvariantCulture, "Value expected for 'RemoteTerminal'"));
                }

                return MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalStringValueToEnumeratedValue(remoteTerminalNode.Value);
            }
        }
    }
}
