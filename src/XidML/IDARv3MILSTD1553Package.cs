namespace IXVIVEL.XidML
{
    /// <summary>
    /// A DARv3 MIL-STD-1553 package.
    /// </summary>
    public interface IDARv3MILSTD1553Package : IDARv3Package
    {
    }
}
