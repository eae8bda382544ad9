namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml enumeration
    /// </summary>
    public interface IEnumeration
    {
        /// <summary>
        /// Gets or sets the value of the binary value
        /// </summary>
        string BinaryValue { get; set; }

        /// <summary>
        /// Gets the collection of descriptions of the enumeration
        /// </summary>
        IDescriptionCollection Descriptions { get; }
    }
}
