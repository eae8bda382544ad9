namespace IXVIVEL.XdefML
{
    using System;
    using System.IO;
    using System.Xml.Schema;

    /// <summary>
    /// Represents an XdefML file manager.
    /// </summary>
    public interface IXdefMLFileManager
    {
        /// <summary>
        /// Loads a file from the given location.
        /// </summary>
        /// <param name="fileLocation">The xdefML file location.</param>
        /// <returns>A new instance of an XdefML document.</returns>
        IXdefMLDocument LoadFile(Uri fileLocation);

        /// <summary>
        /// Loads an XdefML instance based on a stream.
        /// </summary>
        /// <param name="filestream">The file stream of the target XdefML instance</param>
        /// <returns>A new instance of an XdefML document.</returns>
        IXdefMLDocument LoadFile(MemoryStream filestream);

        /// <summary>
        /// Writes an XdefMLDocument to disk.
        /// </summary>
        /// <param name="xdefMLDocument">The XdefML document.</param>
        /// <param name="outputLocation">The output location.</param>
        void WriteFile(IXdefMLDocument xdefMLDocument, Uri outputLocation);

        /// <summary>
        /// Creates the new XdefML file.
        /// </summary>
        /// <returns>A new instance of an XdefML document.</returns>
        IXdefMLDocument CreateNewFile();

        /// <summary>
        /// Validates an XdefML Document.
        /// </summary>
        /// <param name="fileLocation">The <see cref="Uri"/> to the document to validate.</param>
        /// <returns><c>True</c> if the document is valid, otherwise <c>False</c>.</returns>
        bool Validate(Uri fileLocation);

        /// <summary>
        /// Validates an XdefML Document.
        /// </summary>
        /// <param name="fileLocation">The <see cref="Uri"/> to the document to validate.</param>
        /// <param name="validationEventHandler">Validation event handler.</param>
        /// <returns><c>True</c> if the document is valid, otherwise <c>False</c>.</returns>
        bool Validate(Uri fileLocation, ValidationEventHandler validationEventHandler);

        /// <summary>
        /// Validates an XdefML Document.
        /// </summary>
        /// <param name="fileLocation">The <see cref="Uri"/> to the document to validate.</param>
        /// <param name="schemaLocation">The <see cref="Uri"/> to the schema to validate the document against.</param>
        /// <returns><c>True</c> if the document is valid, otherwise <c>False</c>.</returns>
        bool Validate(Uri fileLocation, Uri schemaLocation);

        /// <summary>
        /// Validates an XdefML Document.
        /// </summary>
        /// <param name="fileLocation">The <see cref="Uri"/> to the document to validate.</param>
        /// <param name="schemaLocation">The <see cref="Uri"/> to the schema to validate the document against.</param>
        /// <param name="validationEventHandler">Validation event handler.</param>
        /// <returns><c>True</c> if the document is valid, otherwise <c>False</c>.</returns>
        bool Validate(Uri fileLocation, Uri schemaLocation, ValidationEventHandler validationEventHandler);
    }
}
