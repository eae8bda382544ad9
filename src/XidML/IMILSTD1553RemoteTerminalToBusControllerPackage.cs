namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the properties of a MILSTD1553 Remote Terminal to Bus Controller package.
    /// </summary>
    public interface IMILSTD1553RemoteTerminalToBusControllerPackage : IMILSTD1553Package
    {
        #region Properties

        /// <summary>
        /// Gets one instance of the Mode Source for the Remote Terminal to Bus Controller package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Source Source { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a Mode Source for the Remote Terminal to Bus Controller package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Source AddSource();

        /// <summary>
        /// Adds a PackageProperties for the Remote Terminal to Bus Controller package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553PackageProperties AddProperties();

        #endregion
    }
}
