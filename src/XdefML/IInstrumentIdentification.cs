namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Interface that exposes the instrument identification members of an instrument.
    /// </summary>
    public interface IInstrumentIdentification
    {
        /// <summary>
        /// Gets or sets the vendor name.
        /// </summary>
        string ManufacturerName { get; set; }

        /// <summary>
        /// Gets or sets the part reference.
        /// </summary>
        string PartReference { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the instrument.
        /// </summary>
        string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the manufacturer ID.
        /// </summary>
        string ManufacturerID { get; set; }

        /// <summary>
        /// Gets or sets the model reference.
        /// </summary>
        string ModelReference { get; set; }
    }
}
