/*
 * Hands out the XidML implementation of each component factory, all tied to the schema version
 * chosen at construction (V3_0_0 unless given). Each property getter builds a new factory on every
 * read, so no factory instance is cached or shared between reads.
 */
namespace IXVIVEL.XidML.Builder
{
    public class XidMLComponentBuilder : IFtiComponentBuilder
    {
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
        public XidMLComponentBuilder(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            // The field initializer is always overwritten here, so the constructor's default
            // argument decides the version when none is passed.
            mXidMLVersion = version;
        }

        #region IFTIComponentFactory Members
        public IDocumentationFactory DocumentationFactory
        {
            get
            {
                return new XidMLDocumentationFactory(mXidMLVersion);
            }
        }
        public IInstrumentFactory InstrumentFactory
        {
            get { return new XidMLInstrumentFactory(mXidMLVersion); }
        }
        public IPackageFactory PackageFactory
        {
            get { return new XidMLPackageFactory(mXidMLVersion); }
        }
        public IAlgorithmFactory AlgorithmFactory
        {
            get { return new XidMLAlgorithmFactory(mXidMLVersion); }
        }
        public IParameterUnitFactory ParameterUnitFactory
        {
            get { return new XidMLParameterUnitFactory(mXidMLVersion); }
        }

        public IParameterFactory ParameterFactory
        {
            get { return new XidMLParameterFactory(mXidMLVersion); }
        }
        public ILinkFactory LinkFactory
        {
            get { return new XidMLlinkFactory(mXidMLVersion); }
        }

        #endregion
    }
}
