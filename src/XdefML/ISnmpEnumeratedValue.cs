namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml SNMP enumerated value.
    /// </summary>
    public interface ISnmpEnumeratedValue
    {
        /// <summary>
        /// Gets or sets the name of the enumerated value.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the number assocated to this value.
        /// </summary>
        int Number { get; set; }

        /// <summary>
        /// Gets or sets the programmatic identifier for the iterated value.
        /// </summary>
        string Alias { get; set; }
    }
}
