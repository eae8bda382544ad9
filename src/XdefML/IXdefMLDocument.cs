namespace IXVIVEL.XdefML
{
    using System;

    /// <summary>
    /// Reperesents XdefML Document Interface.
    /// </summary>
    public interface IXdefMLDocument
    {
        /// <summary>
        /// Gets or sets the xdefml version.
        /// </summary>
        string XdefMLVersion { get; set; }

        /// <summary>
        /// Gets or sets the file rev number.
        /// </summary>
        string FileVersion { get; set; }

        /// <summary>
        /// Gets the source file path.
        /// </summary>
        string SourceFilePath { get; }

        /// <summary>
        /// Gets or sets the information needed to identify the instrument.
        /// </summary>
        IInstrumentIdentification InstrumentIdentification { get; set; }

        /// <summary>
        /// Gets or sets the specifications of the instrument.
        /// </summary>
        IInstrumentSpecifications InstrumentSpecifications { get; set; }

        /// <summary>
        /// Gets or sets the instrument's configuration.
        /// </summary>
        IInstrumentConfiguration InstrumentConfiguration { get; set; }

        /// <summary>
        /// Saves the current state of xdefml file to a given location.
        /// </summary>
        /// <param name="fileName">The filename to save to.</param>
        void Save(Uri fileName);
    }
}
