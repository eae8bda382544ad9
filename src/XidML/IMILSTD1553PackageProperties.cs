namespace IXVIVEL.XidML
{
    /// <summary>
    /// The common base of the MIL-STD-1553 package properties.
    /// </summary>
    public interface IMILSTD1553PackageProperties : IPackageProperties
    {
    }
}
