namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Represents the XdefML packet units.
    /// </summary>
    public enum PayloadUnits
    {
        /// <summary>
        /// The application payload in engineering units of bits.
        /// </summary>
        Bits = 0,

        /// <summary>
        /// The application payload in engineering units of bytes.
        /// </summary>
        Bytes = 1,

        /// <summary>
        /// The application payload in engineering units of words.
        /// </summary>
        Words = 2,

        /// <summary>
        /// The application payload in engineering units of bits or words.
        /// </summary>
        BitsOrWords = 3,

        /// <summary>
        /// The application payload in engineering units of bits or bytes.
        /// </summary>
        BitsOrBytes = 4,

        /// <summary>
        /// The application payload in engineering units of bytes or words.
        /// </summary>
        BytesOrWords = 5,

        /// <summary>
        /// The application payload in engineering units of bits or bytes or words.
        /// </summary>
        BitsOrBytesOrWords = 6,

        /// <summary>
        /// The application payload in engineering units of addresses.
        /// </summary>
        Address = 7,

        /// <summary>
        /// The application payload in micro seconds.
        /// </summary>
        MicroSeconds = 8,

        /// <summary>
        /// The application payload identified by an index.
        /// </summary>
        Identifier = 9
    }
}
