namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the SNMP Status states of an SNMP variable
    /// </summary>
    public enum SnmpStatus
    {
        /// <summary>
        /// The definition is available, and valid.
        /// </summary>
        Current = 0,

        /// <summary>
        /// The definition is obsolete, and no longer valid, but still reflected in implementations.
        /// </summary>
        Deprecated = 1,

        /// <summary>
        /// The definition is obsolete, and no longer valid, and should not be implemented.
        /// </summary>
        Obsolete = 2,

        /// <summary>
        /// The definition is available, and valid but not implemented (a minimal implementation is not practical.)
        /// </summary>
        Mandatory = 3,
    }
}
