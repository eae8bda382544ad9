/*
 * Builds package content locations of the IENA Ethernet UDP basic kind for a parameter mapping.
 * Both constructors hand their input and XidML version to PackageParameterMapping, and the
 * override asks the interface manager's package part factory for a location of that kind.
 */
using IXVIVEL.XidML;
using IXVIVEL.XidML.Builder;
using System;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// Parameter mapping that resolves package locations as IENA Ethernet locations.
    /// </summary>
    internal class IENAEthernetPackageParameterMapping : PackageParameterMapping, IIENAEthernetPackageParameterMapping
    {
        /// <summary>
        /// Takes the mapping as XML text; the version defaults to 3.0.0.
        /// </summary>
        internal IENAEthernetPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(parentPackage, xml, version)
        {
        }
        /// <summary>
        /// Takes an existing node instead of XML text.
        /// </summary>
        internal IENAEthernetPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(parentPackage, rootXidMLNode, version)
        {
        }

        protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }
            // A part factory that is not an XidMLPackagePartFactory gives null here, so the next
            // call fails.
            XidMLPackagePartFactory xidMLPackagePartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as IXVIVEL.XidML.Builder.XidMLPackagePartFactory;
            // This package type is the only line that differs from the sibling mappings, which
            // pass Generic, IRIG106Ch4 or MILSTD1553MessageBCToRT.
            IPackageContentLocation packageContentLocation = xidMLPackagePartFactory.CreatePackageLocation(IXVIVEL.Common.DataTypes.PackageTypes.IENAEthernetUDPBasic, packageLocation);
            return (packageContentLocation);
        }
    }
}
