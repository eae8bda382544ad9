namespace IXVIVEL.XidML
{
    /// <summary>
    /// A DARv3 ARINC 429 package.
    /// </summary>
    public interface IDARv3ARINC429Package : IDARv3Package
    {
    }
}
