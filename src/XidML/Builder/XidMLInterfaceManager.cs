/*
 * Acts as one access point for the XidML file, reader and writer factories and the component
 * builder, with the versioned ones all sharing the single XidML version chosen at construction.
 * Each public property calls a protected getter that builds its object on first use and returns
 * that same cached instance afterwards. As a result, files, readers and components made through
 * one manager agree on version, while the writer factory is version-free.
 */
namespace IXVIVEL.XidML.Builder
{
	public class XidMLInterfaceManager : IXidMLInterfaceManager
    {
        // XidMLVersion
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        // XidMLInterfaceManager Interfaces
        private IXidMLFileFactory mXidMLFileFactory;
        private IXidMLFileWriterFactory mXidMFileLWriterFactory;
        private IXidMLFileReaderFactory mXidMLFileReaderFactory;

        private IFtiComponentBuilder mXidMLComponentBuilder;

        /// <summary>
        /// The version field is readonly and set only here, and the other two constructors chain to
        /// this one.
        /// </summary>
        public XidMLInterfaceManager(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
        }

	    /// <summary>
	    /// Needed because new XidMLInterfaceManager() binds to this overload rather than to the one
	    /// with a default argument, and it then chains with V3_0_0.
	    /// </summary>
	    public XidMLInterfaceManager()
            : this(SupportedXidMLVersions.V3_0_0)
        {
        }

        /// <summary>
        /// Maps the flag to a version: true gives V3_1_0 and false gives V3_0_0.
        /// </summary>
        public XidMLInterfaceManager(bool supportsModes)
            : this(supportsModes ? SupportedXidMLVersions.V3_1_0 : SupportedXidMLVersions.V3_0_0)
        {
        }

        #region interface Request/Access

        /// <summary>
        /// Gets the XML file factory object
        /// </summary>
        public IXidMLFileFactory XidMLFileFactory
        {
            get { return GetXidMLFileFactory(); }
        }

        /// <summary>
        /// Gets the file writer factory object
        /// </summary>
        public IXidMLFileWriterFactory XidMLFileWriterFactory
        {
            get { return GetXidMLFileWriterFactory(); }
        }

        /// <summary>
        /// Gets the file reader factory object
        /// </summary>
        public IXidMLFileReaderFactory XidMLFileReaderFactory
        {
            get { return GetXidMLFileReaderFactory(); }
        }

        /// <summary>
        /// Gets the component builder object
        /// </summary>
        public IFtiComponentBuilder ComponentBuilder
        {
            get { return GetComponentBuilder(); }
        }
        #endregion

        #region implementation

        #region main XidML objects
        /// <summary>
        /// Gets the XML file factory object
        /// </summary>
        protected IXidMLFileFactory GetXidMLFileFactory()
        {
            // On the first call this builds the factory with the manager's version, and later
            // calls return that same instance.
            if (mXidMLFileFactory == null)
                mXidMLFileFactory = new XidMLFileFactory(mXidMLVersion);
            return mXidMLFileFactory;
        }

        protected IXidMLFileWriterFactory GetXidMLFileWriterFactory()
        {
            // The writer factory takes no version, so writers behave the same whichever version
            // this manager holds.
            if (mXidMFileLWriterFactory == null)
                mXidMFileLWriterFactory = new XidMLFileWriterFactory();
            return mXidMFileLWriterFactory;
        }

        protected IXidMLFileReaderFactory GetXidMLFileReaderFactory()
        {
            if (mXidMLFileReaderFactory == null)
                mXidMLFileReaderFactory = new XidMLFileReaderFactory(mXidMLVersion);
            return mXidMLFileReaderFactory;
        }
        #endregion


        #region Builders, Factories and Managers

        protected IFtiComponentBuilder GetComponentBuilder()
        {
            // Built with the manager's version, in the same way as the file and reader factories.
            if (mXidMLComponentBuilder == null)
                mXidMLComponentBuilder = new XidMLComponentBuilder(mXidMLVersion);
            return mXidMLComponentBuilder;
        }
        #endregion

        #endregion
    }
}
