using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// The properties of a TmNS message package: its total sizes, its default values and its
    /// settings.
    /// </summary>
    public interface ITmNSMessagePackageProperties : IPackageProperties, ISettings
    {
        #region Sizes
        /// <summary>
        /// The HasValue properties should be checked before the matching getters.
        /// </summary>
        int TotalSizeInBits { get; set; }
        bool HasValueTotalSizeInBits { get; }

        int TotalSizeInBytes { get; set; }
        bool HasValueTotalSizeInBytes { get; }

        int TotalSizeInWords { get; set; }
        bool HasValueTotalSizeInWords { get; }
        #endregion

        #region Defaults
        int DefaultWordSize { get; set; }
        bool HasValueDefaultWordSize { get; }

        int DefaultNumberOfDataBits { get; set; }
        bool HasValueDefaultNumberOfDataBits { get; }

        MostSignificantBit? DefaultMostSignificantBit { get; set; }
        bool HasValueDefaultMostSignificantBit { get; }

        ParityValues? DefaultMostParity { get; set; }
        bool HasValueDefaultParity { get; }

        JustificationValues? DefaultJustification { get; set; }
        bool HasValueDefaultJustification { get; }

        int DefaultMask { get; set; }
        bool HasValueDefaultMask { get; }

        bool? DefaultComplement { get; set; }
        bool HasValueDefaultComplement { get; }
        #endregion
    }
}
