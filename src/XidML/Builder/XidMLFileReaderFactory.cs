/*
 * Creates XidML file readers that all use the version fixed at construction, and its internal
 * constructor means only code in the same assembly can build this factory.
 */
namespace IXVIVEL.XidML.Builder
{
	public class XidMLFileReaderFactory : IXidMLFileReaderFactory
    {
        // XidMLVersion
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        internal XidMLFileReaderFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
        }

        public IXidMLFileReader Create()
        {
            return new XidMLFileReader(mXidMLVersion);
        }
    }
}
