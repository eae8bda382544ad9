namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package holding a single ARINC 429 word.
    /// </summary>
    public interface IARINC429WordPackage : IPackage
    {
    }
}
