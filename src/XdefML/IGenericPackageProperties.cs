namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml generic packet properties.
    /// </summary>
    public interface IGenericPackageProperties
    {
        /// <summary>
        /// Gets or sets the total size of the packet.
        /// </summary>
        ITotalPackageSizeContraint TotalPackageSize { get; set; }

        /// <summary>
        /// Gets or sets the default word size.
        /// </summary>
        IElementConstraint DefaultWordSize { get; set; }

        /// <summary>
        /// Gets or sets the default parity.
        /// </summary>
        IElementConstraint DefaultParity { get; set; }

        /// <summary>
        /// Gets or sets the default justification.
        /// </summary>
        IElementConstraint DefaultJustification { get; set; }

        /// <summary>
        /// Gets or sets the default number of data bits.
        /// </summary>
        IElementConstraint DefaultNumberOfDataBits { get; set; }

        /// <summary>
        /// Gets or sets the default most significant bit.
        /// </summary>
        IElementConstraint DefaultMostSignificantBit { get; set; }

        /// <summary>
        /// Gets or sets the default mask
        /// </summary>
        IElementConstraint DefaultMask { get; set; }

        /// <summary>
        /// Gets or sets the default complement
        /// </summary>
        IElementConstraint DefaultComplement { get; set; }

        /// <summary>
        /// Gets the extra settings of the generic package
        /// </summary>
        ISettingsCollection<ISetting> Settings { get; }
    }
}
