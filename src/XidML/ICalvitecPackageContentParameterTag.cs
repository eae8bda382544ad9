namespace IXVIVEL.XidML
{
    /// <summary>
    /// The tag that places a parameter in a Calvitec package.
    /// </summary>
    public interface ICalvitecPackageContentParameterTag : IPackageCoordinate
    {
    }
}
