namespace IXVIVEL.XdefML
{

    /// <summary>
    /// Interface that exposes total packet size contraint members.
    /// </summary>
    public interface ITotalPackageSizeContraint : IElementConstraint
    {
        /// <summary>
        /// Gets or sets the total package size units.
        /// </summary>
        TotalPackageSizeUnits TotalPackageSizeUnits { get; set; }
    }
}
