namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package holding IRIG time.
    /// </summary>
    public interface IIRIGTimePackage : IPackage
    {
    }
}
