namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the XdefML core constraint data formats.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// The XdefML char* data format specifier.
        /// </summary>
        String = 0,

        /// <summary>
        /// The XdefML signed integer data format specifier.
        /// </summary>
        Integer = 1,

        /// <summary>
        /// The XdefML floating point data format specifier.
        /// </summary>
        Float = 2,

        /// <summary>
        /// The XdefML hexadecimal data format specifier.
        /// </summary>
        HexBinary = 3,

        /// <summary>
        /// The XdefML binary data format specifier.
        /// </summary>
        Binary = 4,

        /// <summary>
        /// The XdefML boolean data format specifier.
        /// </summary>
        Boolean = 5,

        /// <summary>
        /// The XdefML IPAddress data format specifier.
        /// </summary>
        IPAddress = 6,

        /// <summary>
        /// The XdefML MacAddress data format specifier.
        /// </summary>
        MacAddress = 7,

        /// <summary>
        /// Represents an XdefML URL.
        /// </summary>
        Url = 8,

        /// <summary>
        /// Represents a network mask
        /// </summary>
        BinaryMask = 9
    }
}
