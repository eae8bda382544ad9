namespace IXVIVEL.XidML
{
    /// <summary>
    /// A DARv3 ACQ package.
    /// </summary>
    public interface IDARv3ACQPackage : IDARv3Package
    {
    }
}
