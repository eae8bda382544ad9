/*
 * Wraps an element that holds either an inline Package or a PackageReference whose text names a
 * package, and reports its name, whether it is a reference, and the package it stands for. Both
 * constructors keep the parent package, which reference resolution uses to reach the parent's
 * XidML file. Name, IsReference and Package are worked out from the XML on every read, so nothing
 * is cached between calls.
 */
namespace IXVIVEL.XidML.Packages
{
    internal partial class EmbeddedPackageMapping : PackageMappingBase, IXVIVEL.XidML.Packages.IEmbeddedPackageMapping
    {
        public EmbeddedPackageMapping(IPackage parentPackage, string xml)
        {
            mParentComponent = parentPackage;
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Unlike the string constructor, this one also creates an interface manager for the given
        /// version. rootXidMLNode must be an XidMLNode, because its RootNavigator is read through a
        /// cast.
        /// </summary>
        internal EmbeddedPackageMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mParentComponent = parentPackage;
            this.InitialiseWithNavigator(((XidMLNode)rootXidMLNode).RootNavigator);
            mInterfaceManager = new IXVIVEL.XidML.Builder.XidMLInterfaceManager(version);
        }

        public string Name
        {
            get
            {
                return this.GetPackageName();
            }
        }

        public IPackage Package
        {
            get
            {
                return this.GetPackage();
            }
        }

        public bool IsReference
        {
            get
            {
                return this.GetIsReference();
            }
        }

        bool GetIsReference()
        {
            bool retval = false;
            retval = this.GetRootXidMLNode().NodeExists("./PackageReference");
            return retval;
        }

        /// <summary>
        /// The inline form's Name attribute wins; otherwise the PackageReference text is the name.
        /// One of the two must be present, since the Value of the chosen node is read directly.
        /// </summary>
        string GetPackageName()
        {
            string packageName = string.Empty;
            IXidMLNode packageNode = this.GetRootXidMLNode().SelectSingleNode("./Package/@Name");
            if (packageNode == null)
            {
                packageNode = this.GetRootXidMLNode().SelectSingleNode("./PackageReference");
            }
            packageName = packageNode.Value;
            return packageName;
        }

        /// <summary>
        /// An inline Package is built from a copy of its element. A PackageReference is resolved
        /// through the parent package's file; without a file, or when the file does not define the
        /// package, the result is null.
        /// </summary>
        IPackage GetPackage()
        {
            IPackage package = null;
            IXidMLNode packageNode = this.GetRootXidMLNode().SelectSingleNode("./Package");
            if (packageNode != null)
            {
                package = new Package((packageNode as XidMLNode).OuterXml);
            }
            else
            {
                // For a reference, the name is the PackageReference text returned by
                // GetPackageName.
                IXidMLFile parentXidMLFile = mParentComponent.GetParentXidMLFile();
                string packageName = this.GetPackageName();
                if (parentXidMLFile != null && parentXidMLFile.PackageExists(packageName))
                {
                    package = parentXidMLFile.GetNamedPackage(packageName);
                }
            }
            return package;
        }
    }
}
