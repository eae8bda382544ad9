using System;
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the functions available for documenting elements.
    /// </summary>
    public interface IDocumentation : IXidMLObject
    {
        /// <summary>
        /// Gets the security classification of an assessment. Multiple values may be specified in a comma delimited
        /// string.
        /// </summary>
        String SecurityLevel { get; set; }

        /// <summary>
        /// Gets the author, or authors, of an assessment.
        /// </summary>
        String CreatedBy { get; set; }

        /// <summary>
        /// Gets the value of the lastUpdate attribute.  Null is returned if the attribute is not specified.
        /// </summary>
        String LastUpdatedAsString { get; set; }

        /// <summary>
        /// Gets the value of the createdDate attribute.  Null is returned if the attribute is not specified.
        /// </summary>
        String CreatedDateAsString { get; set; }

        /// <summary>
        /// Gets or sets the additional information about this element.
        /// </summary>
        String LongDescription { get; set; }

        /// <summary>
        /// Gets or sets a brief statement of an element’s function.
        /// </summary>
        String ShortDescription { get; set; }

        /// <summary>
        /// Gets a list of documentation references.
        /// </summary>
        IList<IDocumentationReference> References { get; }

        /// <summary>
        /// Adds an acrXidMLDocumentationReference element, and populates the uri and alias attributes with the parameter data.
        /// </summary>
        /// <param name="uri">A required parameter that specifies the value of the uri attribute.</param>
        /// <param name="alias">A required parameter that specifies the value of the alias attribute.</param>
        /// <param name="description">A required parameter that specifies the value of the description attribute.</param>
        void StoreReference(Uri uri, String alias, String description);

        /// <summary>
        /// Adds an acrXidMLDocumentationReference element, and populates the uri, alias, and description attributes 
        /// with the data contained within the DocumentationReference parameter.
        /// </summary>
        /// <param name="docRef">A required parameter that specifies the source of the data for the new 
        /// acrXidMLDocumentationReference element.</param>
        void StoreReference(IDocumentationReference docRef);

        /// <summary>
        /// Adds an acrXidMLDocumentationReference element, and populates the uri attribute with the parameter data.
        /// </summary>
        /// <param name="uri">A required parameter that specifies the value of the uri attribute.</param>
        void StoreReference(Uri uri);

        /// <summary>
        /// Removes the referenced acrXidMLDocumentationReference element from the XidMLFile
        /// </summary>
        /// <param name="docRef">The documentation reference to remove.</param>
        void RemoveReference(IDocumentationReference docRef);
    }
}
