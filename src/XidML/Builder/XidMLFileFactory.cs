/*
 * Hands out new XidML file objects bound either to the version fixed when this factory was built
 * or to a version named per call.
 */
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Builder
{
	public class XidMLFileFactory : IXidMLFileFactory
    {
        // XidMLVersion
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        public XidMLFileFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
        }

        public IXidMLFile Create()
        {
            return new XidMLFile(mXidMLVersion);
        }

        /// <summary>
        /// A call with no argument binds to the parameterless Create, so this overload runs only
        /// when a version is passed, and it then ignores the stored version.
        /// </summary>
        public IXidMLFile Create(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            return new XidMLFile(version);
        }
    }
}
