using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Defines the operations which can be performed on an acrXidMLDocumentationReference element.
    /// </summary>
    public interface IDocumentationReference
    {
        /// <summary>
        /// Gets the root XidMLNode.
        /// </summary>
        /// <returns>The root XidMLNode.</returns>
        IXidMLNode GetRootXidMLNode();

        /// <summary>
        /// Gets or sets a unique label that may be used with addressing functionality.
        /// </summary>
        String Alias { get; set; }

        /// <summary>
        /// Gets or sets the location of the file.
        /// </summary>
        Uri Location { get; set; }

        /// <summary>
        /// Gets or sets the text that indicates the intended content of the referenced document.
        /// </summary>
        String Description { get; set; }
    }
}
