namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the properties of a MILSTD1553 Remote Terminal To Remote Terminal Package.
    /// </summary>
    public interface IMILSTD1553RemoteTerminalToRemoteTerminalPackage : IMILSTD1553Package
    {
        #region Properties

        /// <summary>
        /// Gets one instance of the Mode Source for the Remote Terminal to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Source Source { get; }

        /// <summary>
        /// Gets one instance of the Mode Destination for the Remote Terminal to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Destination Destination { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a Mode Source for the Remote Terminal to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Source AddSource();

        /// <summary>
        /// Adds a Mode Destination for the Remote Terminal to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Destination AddDesintation();

        /// <summary>
        /// Adds a PackageProperties for the Remote Terminal to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553PackageProperties AddProperties();

        #endregion
    }
}
