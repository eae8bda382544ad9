using System;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Defines the core functionality of a XidML generic package properties element.
    /// </summary>
    public interface IGenericPackageProperties : IPackageProperties, ISettings
    {
        /// <summary>
        /// Gets or sets the number bits in the package.
        /// </summary>
        Int32 TotalSizeInBits { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Total Size In Bits is set.
        /// </summary>
        Boolean HasValueTotalSizeInBits { get; }

        /// <summary>
        /// Gets or sets the number bytes in the package.
        /// </summary>
        Int32 TotalSizeInBytes { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Total Size In Bytes is set.
        /// </summary>
        Boolean HasValueTotalSizeInBytes { get; }

        /// <summary>
        /// Gets or sets the number words in the package.
        /// </summary>
        Int32 TotalSizeInWords { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Total Size In Words is set.
        /// </summary>
        Boolean HasValueTotalSizeInWords { get; }

        /// <summary>
        /// Gets or sets the default number of bits in a word for the generic package.
        /// </summary>
        Int32 DefaultWordSize { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Word Size is set.
        /// </summary>
        Boolean HasValueDefaultWordSize { get; }

        /// <summary>
        /// Gets or sets the default number of bits in a data for the generic package.
        /// </summary>
        Int32 DefaultNumberOfDataBits { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Number Of Data Bits is set.
        /// </summary>
        Boolean HasValueDefaultNumberOfDataBits { get; }

        /// <summary>
        /// Gets or sets the default most significant bit for the generic package.
        /// </summary>
        Nullable<MostSignificantBit> DefaultMostSignificantBit { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Most Significant Bit is set.
        /// </summary>
        Boolean HasValueDefaultMostSignificantBit { get; }

        /// <summary>
        /// Gets or sets the default most parity for the generic package.
        /// </summary>
        Nullable<ParityValues> DefaultMostParity { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Most Parity is set.
        /// </summary>
        Boolean HasValueDefaultParity { get; }

        /// <summary>
        /// Gets or sets the default justification for the generic package.
        /// </summary>
        Nullable<JustificationValues> DefaultJustification { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Justification is set.
        /// </summary>
        Boolean HasValueDefaultJustification { get; }

        /// <summary>
        /// Gets or sets the default mask for the generic package.
        /// </summary>
        Int32 DefaultMask { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Mask is set.
        /// </summary>
        Boolean HasValueDefaultMask { get; }

        /// <summary>
        /// Gets or sets the default complement for the generic package.
        /// </summary>
        Nullable<Boolean> DefaultComplement { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the Default Complement is set.
        /// </summary>
        Boolean HasValueDefaultComplement { get; }
    }
}
