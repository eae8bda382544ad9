namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Xdefml Schema representation of the SNMP data types
    /// </summary>
    public enum SnmpDataType
    {
        /// <summary>
        /// SNMP DataType of DisplayString
        /// </summary>
        DisplayString,

        /// <summary>
        /// SNMP DataType of TimeTicks
        /// </summary>
        TimeTicks,

        /// <summary>
        /// SNMP DataType of Integer
        /// </summary>
        Integer,

        /// <summary>
        /// SNMP DataType of OctetString
        /// </summary>
        OctetString,

        /// <summary>
        /// SNMP DataType of Integer32
        /// </summary>
        Integer32,

        /// <summary>
        /// SNMP DataType of Counter32
        /// </summary>
        Counter32,

        /// <summary>
        /// SNMP DataType of Opaque
        /// </summary>
        Opaque,

        /// <summary>
        /// SNMP DataType of Unsigned32
        /// </summary>
        Unsigned32,

        /// <summary>
        /// SNMP DataType of Gauge32
        /// </summary>
        Gauge32,

        /// <summary>
        /// SNMP DataType of IpAddress
        /// </summary>
        IpAddress,

        /// <summary>
        /// SNMP DataType of Counter64
        /// </summary>
        Counter64,
    }
}
