namespace IXVIVEL.XidML
{
    /// <summary>
    /// The common base of the MIL-STD-1553 packages; each message form adds its own source,
    /// destination and properties.
    /// </summary>
    public interface IMILSTD1553Package : IPackage
    {
    }
}
