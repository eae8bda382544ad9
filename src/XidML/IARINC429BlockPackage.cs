namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package of ARINC 429 words sent as a block.
    /// </summary>
    public interface IARINC429BlockPackage : IPackage
    {
    }
}
