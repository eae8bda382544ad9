/*
 * Package properties that hold a physical address, which can be set as an integer or as text.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface ISTANAG3910PackageProperties : IPackageProperties
    {
        int PhysicalAddress { get; set; }

        string PhysicalAddressAsString { get; set; }
    }
}
