namespace IXVIVEL.XidML
{
    /// <summary>
    /// The FAC form of sync word complement.
    /// </summary>
    public interface IFACSyncWordComplementStrategy : ISyncWordComplementStrategy
    {
    }
}
