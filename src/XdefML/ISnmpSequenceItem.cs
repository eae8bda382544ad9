namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml Snmp Sequence Item
    /// </summary>
    public interface ISnmpSequenceItem : ISnmpVariable, IValueCoreConstraints, IConditionalSetting, ISnmpIdentifier
    {
        /// <summary>
        /// Gets or sets the value indicating whether {this} is an index
        /// </summary>
        bool? IsIndex { get; set; }

        /// <summary>
        /// Gets the descriptions
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
