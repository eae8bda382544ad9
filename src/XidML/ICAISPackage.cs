namespace IXVIVEL.XidML
{
    /// <summary>
    /// A CAIS package.
    /// </summary>
    public interface ICAISPackage : IPackage
    {
    }
}
