namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml Snmp Identifier
    /// </summary>
    public interface ISnmpIdentifier
    {
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the object identifier
        /// </summary>
        string ObjectIdentifier { get; set; }
    }
}
