namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the XdefML character encoding types.
    /// </summary>
    public enum CharacterEncoding
    {
        /// <summary>
        /// Xdef character encoding ASCII (ISO 646).
        /// In xdefml this encoding name maps to this: <!ENTITY % Coding "(ASCII" | "ECS" | "ANSI" | "ISO_8859_1" | "UCS-2" | "UCS-4" | "UTF-8" | "UTF-16" | "UTF-32" | "UTF-7")>
        /// </summary>
        ASCII = 20127,

        /// <summary>
        /// Xdef character encoding ECS - enhanced character set.
        /// </summary>
        ECS = 437,

        /// <summary>
        /// Xdef character encoding ANSI.
        /// </summary>
        ANSI = 1252,

        /// <summary>
        /// Xdef character encoding ISO 8859-1.
        /// </summary>
        ISO_8859_1 = 28591,

        /// <summary>
        /// Xdef character encoding UCS-2.
        /// </summary>
        UCS_2 = 1200,

        /// <summary>
        /// Xdef character encoding UCS-4.
        /// </summary>
        UCS_4 = 12000,

        /// <summary>
        /// Xdef character encoding UTF-8.
        /// </summary>
        UTF_8 = 65001,

        /// <summary>
        /// Xdef character encoding UTF-16.
        /// </summary>
        UTF_16 = 1200,

        /// <summary>
        /// Xdef character encoding UTF-32.
        /// </summary>
        UTF_32 = 12000,

        /// <summary>
        /// Xdef character encoding UTF-7.
        /// </summary>
        UTF_7 = 65000,
    }
}
