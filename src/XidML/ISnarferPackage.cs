namespace IXVIVEL.XidML
{
    /// <summary>
    /// A snarfer package.
    /// </summary>
    public interface ISnarferPackage : IPackage
    {
    }
}
