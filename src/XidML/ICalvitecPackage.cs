namespace IXVIVEL.XidML
{
    /// <summary>
    /// A Calvitec package.
    /// </summary>
    public interface ICalvitecPackage : IPackage
    {
    }
}
