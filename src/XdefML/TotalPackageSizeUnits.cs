namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the XdefML total packet size units.
    /// </summary>
    public enum TotalPackageSizeUnits
    {
        /// <summary>
        /// The XdefML bit total packet size unit.
        /// </summary>
        Bits,

        /// <summary>
        /// The XdefML byte total packet size unit.
        /// </summary>
        Bytes,

        /// <summary>
        /// The XdefML word total packet size unit.
        /// </summary>
        Words
    }
}
