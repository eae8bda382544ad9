namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package carried on a STANAG 3910 bus.
    /// </summary>
    public interface ISTANAG3910Package : IPackage
    {
    }
}
