namespace IXVIVEL.XidML
{
    /// <summary>
    /// A CCDL package.
    /// </summary>
    public interface ICCDLPackage : IPackage
    {
    }
}
