namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the properties of a MILSTD1553 Mode Transmit Data package.
    /// </summary>
    public interface IMILSTD1553ModeTransmitDataPackage : IMILSTD1553Package
    {
        #region Properties

        /// <summary>
        /// Gets one instance of the Mode Source for the Mode Transmit Data package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Source Source { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a Mode Source for the Mode Transmit Data package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553Source AddSource();

        /// <summary>
        /// Adds a PackageProperties for the Mode Transmit Data package.
        /// </summary>
        /// <returns></returns>
        IMILSTD1553PackageProperties AddProperties();

        #endregion
    }
}
