namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Reprsents the XdefML uniqueness scope.
    /// </summary>
    public enum UniquenessScope
    {
        /// <summary>
        /// The instrument wide uniqueness scope.
        /// </summary>
        InstrumentWide,

        /// <summary>
        /// The system wide uniqueness scope.
        /// </summary>
        SystemWide,

        /// <summary>
        /// The not applicable uniqueness scope.
        /// </summary>
        NotApplicable,

        /// <summary>
        /// The specific ancestor level uniqueness scope.
        /// </summary>
        SpecificAncestorLevel
    }
}
