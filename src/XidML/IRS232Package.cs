namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package carried on an RS-232 line.
    /// </summary>
    public interface IRS232Package : IPackage
    {
    }
}
