namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package carried on FireWire.
    /// </summary>
    public interface IFireWirePackage : IPackage
    {
    }
}
