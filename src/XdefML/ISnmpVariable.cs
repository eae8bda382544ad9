namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml SNMP Variable
    /// </summary>
    public interface ISnmpVariable : IValueCoreConstraints, IConditionalSetting, ISnmpIdentifier
    {
        /// <summary>
        /// Gets or sets the status
        /// </summary>
        SnmpStatus? Status { get; set; }

        /// <summary>
        /// Gets or sets the access
        /// </summary>
        SnmpAccess? Access { get; set; }

        /// <summary>
        /// Gets or sets the data type
        /// </summary>
        SnmpDataType? MibType { get; set; }

        /// <summary>
        /// Gets or sets the default value
        /// </summary>
        string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the syntax of the value
        /// </summary>
        ISnmpValueConstraint Syntax { get; set; }
    }
}
