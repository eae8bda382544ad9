using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining the Mode No Data Mode properties of a MILSTD1553 Package.
    /// </summary>
    public interface IModeNoDataProperties : IMILSTD1553PackageProperties
    {
        #region Methods

        /// <summary>
        /// Gets/Sets the ModeCode property the Mode No Data Package.
        /// </summary>
        MILSTD1553ModeCodeValues ModeCode { get; set; }

        #endregion
    }
}
