namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining aData content location for an RS232 package.
    /// </summary>
    public interface IRS232PackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets the offset to a given number of bytes after a Start Identifier
        /// </summary>
        /// <param name="words"></param>
        void SetOffset(int words);

    }
}
