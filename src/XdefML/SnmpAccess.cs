namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the SNMP Access states of an SNMP variable.
    /// </summary>
    public enum SnmpAccess
    {
        /// <summary>
        ///The requested information must be inaccessible.
        /// </summary>
        NotAccessible = 0,

        /// <summary>
        /// The requested information must be read-only.
        /// </summary>
        ReadOnly = 1,

        /// <summary>
        /// The requested information must be read-write.
        /// </summary>
        ReadWrite = 2,

        /// <summary>
        /// The requested information must be able to be dynamically created.
        /// </summary>
        ReadCreate = 3,

        /// <summary>
        /// The requested information must be accessible for notifications only.
        /// </summary>
        AccessibleForNotify = 4,
    }
}
