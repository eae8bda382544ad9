namespace IXVIVEL.XidML.Builder
{
	/// <summary>
	/// Readers it creates parse with the version fixed at construction.
	/// </summary>
	public class XidMLFileReaderFactory : IXidMLFileReaderFactory
    {
        // XidMLVersion
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.v2_1_42;

        internal XidMLFileReaderFactory(SupportedXidMLVersions version = SupportedXidMLVersions.v2_1_42)
        {
            mXidMLVersion = version;
        }

        public IXidMLFileReader Create()
        {
            return new XidMLFileReader(mXidMLVersion);
        }
    }
}
