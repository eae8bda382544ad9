/*
 * Bundles one descriptor factory per XidML area, eight in all, for version 3.0.0. The constructor
 * builds each once, and every getter hands back that same instance. A caller picks an area here,
 * then asks that area's descriptor for an IXMLDescriptor to get default XML.
 */
using IXVIVEL.XidML;
using IXVIVEL.XidML.Descriptors.Datalinks;
using IXVIVEL.XidML.Descriptors.Documentation;
using IXVIVEL.XidML.Descriptors.Instrumentation;
using IXVIVEL.XidML.Descriptors.Parameters;

namespace IXVIVEL.XidML.Descriptors
{
    public class XidMLDescriptor_3_0_0 : IXidMLDescriptor
    {
        /// <summary>
        /// Readonly and set once in the constructor, so each field is never null after construction
        /// and is shared by all callers.
        /// </summary>
        private readonly IXidMLParameterDescriptor ParameterDescriptor;
        private readonly IXidMLParameterUnitDescriptor ParameterUnitDescriptor;
        private readonly IXidMLDocumentationDescriptor DocumentationDescriptor;
        private readonly IXidMLInstrumentDescriptor InstrumentDescriptor;
        private readonly IXidMLPackageDescriptor PackageDescriptor;
        private readonly IXidMLPackagePartDescriptor PackagePartDescriptor;
        private readonly IXidMLAlgorithmDescriptor AlgorithmDescriptor;
        private readonly ILinkDescriptor DatalinkDescriptor;

        /// <summary>
        /// Creates one of each area descriptor; this is the only place the concrete internal types
        /// are chosen, since the fields are readonly.
        /// </summary>
        public XidMLDescriptor_3_0_0()
        {
            InstrumentDescriptor = new XidMLInstrumentDescriptor();
            PackageDescriptor = new XidMLPackageDescriptor();
            PackagePartDescriptor = new XidMLPackagePartDescriptor();
            DatalinkDescriptor = new XidMLDatalinkDescriptor();
            ParameterUnitDescriptor = new XidMLParameterUnitDescriptor();
            ParameterDescriptor = new XidMLParameterDescriptor();
            DocumentationDescriptor = new XidMLDocumentationDescriptor();
            AlgorithmDescriptor = new XidMLAlgorithmDescriptor();
        }

        #region IXidMLDescriptor Members

        /// <summary>
        /// Fixed to XidML_3_0_0 whichever descriptors are wired, letting callers tell which schema
        /// version this set targets.
        /// </summary>
        public XidMLVersions Version
        {
            get { return XidMLVersions.XidML_3_0_0; }
        }

        public IXidMLDocumentationDescriptor GetDocumentationDescriptor()
        {
            return DocumentationDescriptor;
        }

        public IXidMLInstrumentDescriptor GetInstrumentDescriptor()
        {
            return InstrumentDescriptor;
        }

        public ILinkDescriptor GetLinkDescriptor()
        {
            return DatalinkDescriptor;
        }

        public IXidMLParameterUnitDescriptor GetParameterUnitDescriptor()
        {
            return ParameterUnitDescriptor;
        }

        public IXidMLParameterDescriptor GetParameterDescriptor()
        {
            return ParameterDescriptor;
        }

        public IXidMLPackageDescriptor GetPackageDescriptor()
        {
            return PackageDescriptor;
        }

        public IXidMLPackagePartDescriptor GetPackagePartDescriptor()
        {
            return PackagePartDescriptor;
        }

        /// <summary>
        /// Algorithm lookup goes one step further: the returned descriptor still needs an algorithm
        /// type and may give null.
        /// </summary>
        public IXidMLAlgorithmDescriptor GetAlgorithmDescriptor()
        {
            return AlgorithmDescriptor;
        }

        #endregion
    }
}
