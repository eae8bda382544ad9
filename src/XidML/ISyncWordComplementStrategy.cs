namespace IXVIVEL.XidML
{
    /// <summary>
    /// A strategy for complementing the sync word of an IRIG 106 Chapter 4 package.
    /// </summary>
    public interface ISyncWordComplementStrategy
    {
    }
}
