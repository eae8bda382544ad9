namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the XdefML core constraint reference categories.
    /// </summary>
    public enum ReferenceCategory
    {
        /// <summary>
        /// Represents the XdefML reference category of Algorithm.
        /// </summary>
        Algorithm = 0,

        /// <summary>
        /// Represents the XdefML reference category of Packet.
        /// </summary>
        Package = 1
    }
}
