using System;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Factory for creating the XidML instrument objects.
    /// </summary>
    internal class XidMLInstrumentFactory
    {
        /// <summary>
        /// Only the constructor sets this field. The static CreateComponent uses its own version
        /// argument instead.
        /// </summary>
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;


        #region Constructors

        /// <summary>
        /// Constructor method for the class.
        /// </summary>
        public XidMLInstrumentFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            this.mXidMLVersion = version;
        }

        #endregion

        #region Object Methods

        /// <summary>
        /// Creates XidML instrumenting objects.
        /// </summary>
        /// <param name="rootElementName">Name of the root node to create.</param>
        /// <param name="componentType">Type of the component to create.</param>
        /// <param name="rootNode">The XML root node containing the object information to instantiate.</param>
        /// <param name="component">The object to be instantiated.</param>
        /// <param name="version">The version of XidML to create.</param>
        public static void CreateComponent(string rootElementName, string componentType, System.Xml.XmlNode rootNode, ref IFtiComponent component, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            // The three arguments are checked in order, so the first null one is the one reported.
            if (rootElementName == null)
            {
                throw new System.ArgumentNullException("rootElementName");
            }

            if (componentType == null)
            {
                throw new System.ArgumentNullException("componentType");
            }

            if (rootNode == null)
            {
                throw new System.ArgumentNullException("rootNode");
            }

            // The name is read before the element type is checked, so it is read even when no new
            // Instrument is built.
            string name = XMLHelper.GetAttributeValue(rootNode, "Name");

            // Any element name beginning with "Instrument" matches, so longer names with that
            // prefix build an Instrument too. The check is case-sensitive and uses the current
            // culture.
            if (rootElementName.StartsWith("Instrument"))
            {
                component = new IXVIVEL.XidML.Instrumentation.Instrument(version) { Name = name };
            }

            component.StoreRootNode(rootNode);
        }

        /// <summary>
        /// Creates a runtime XidML component.
        /// </summary>
        /// <param name="rootElementName">Name of the root element of the component.</param>
        /// <param name="componentName">Name of the component to instantiate.</param>
        /// <param name="component">Reference to the newly instantiated component, if it
        /// could be instantiated.</param>
        /// <param name="version">The version of XidML to create.</param>
        /// <returns>A StatusCode indicator of the results of the operation.</returns>
        public IXVIVEL.Base.StatusCode CreateComponent(string rootElementName, string componentName, ref IFtiComponent component, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (rootElementName == null)
            {
                throw new System.ArgumentNullException("rootElementName");
            }

            if (componentName == null)
            {
                throw new System.ArgumentNullException("componentName");
            }

            IXVIVEL.Base.StatusCode status = new IXVIVEL.Base.StatusCode();

            return status;
        }



        #endregion
    }
}
