namespace IXVIVEL.XidML {
    /// <summary>
    /// Describes the contract for defining the properties of a MILSTD1553 Bus Controller to Remote Terminal package.
    /// </summary>
    public interface IMILSTD1553BusControllerToRemoteTerminalPackage : IMILSTD1553Package
    {
        #region Properties
        /// <summary>
        /// Gets one instance of the Mode Destination for the Bus Controller to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Destination Destination { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Adds a Mode Destination for the Bus Controller to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Destination AddDesintation();

        /// <summary>
        /// Adds a PackageProperties for the Bus Controller to Remote Terminal package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553PackageProperties AddProperties();
        #endregion
    }
}
