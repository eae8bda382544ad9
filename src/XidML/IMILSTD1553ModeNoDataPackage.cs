namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the properties of a MILSTD1553 Mode No Data package.
    /// </summary>
    public interface IMILSTD1553ModeNoDataPackage : IMILSTD1553Package
    {
        #region Properties

        /// <summary>
        /// Gets one instance of the Mode Destination for the Mode No Data package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Destination Destination { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a Mode Destination for the Mode No Data package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Destination AddDesintation();

        /// <summary>
        /// Adds a PackageProperties for the Mode No Data package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553PackageProperties AddProperties();

        #endregion
    }
}
