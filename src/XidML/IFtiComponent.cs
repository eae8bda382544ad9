using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This interface provides the common methods for all components in the XidML hierarchy.
    /// </summary>
    public interface IFtiComponent : IXidMLObject
    {
        /// <summary>
        /// Gets or sets the name of this component.
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether a component is active in the current test. If a test does
        /// not exactly match the characteristics of the description in the file, a component can have enabled set
        /// to false and allow test results to be compatible with XidML interfaces.
        /// </summary>
        Boolean Enabled { get; set; }
        
        /// <summary>
        /// Gets the IDocumentation instance for this component.
        /// </summary>
        IDocumentation Documentation { get; }
        
        /// <summary>
        /// Creates a new IDocumentation instance to hold documentation about a component.
        /// </summary>
        /// <returns>A newly created IDocumentation instance.</returns>
        IDocumentation AddDocumentation();

        /// <summary>
        /// Gets the IXVIVEL XidMLExtension instance.  Null is returned if the IXVIVEL extension does not exist.
        /// </summary>
        /// <returns>Returns the IXVIVEL XidMLExtension for external use.</returns>
        IXidMLExtension GetIXVIVELXidMLExtension();

        /// <summary>
        /// Creates and returns a new instance of the XML extension for external use.
        /// </summary>
        /// <returns>Returns the new XidML extension for external use</returns>
        IXidMLExtension CreateXidMLExtension();

        /// <summary>
        /// Creates a XidML extension and attaches the extension to the current component.
        /// </summary>
        /// <returns>The newly created XidMLExtension instance intended for external use.</returns>
        IXidMLExtension CreateAndAddXidMLExtension();


        /// <summary>
        /// Creates a XidMLExtension instance and attaches the extension to the current component.
        /// </summary>
        /// <param name="namespaceIdentifier">A String specifying the namespace identifier.</param>
        /// <param name="namespaceUri">A String specifying the namespace URI.</param>
        /// <param name="vendorName">A String specifying the authorized name of the vendor.</param>
        /// <returns>The newly created XidMLExtension instance intended for external use.</returns>
        IXidMLExtension CreateXidMLExtension(String namespaceIdentifier, String namespaceUri, String vendorName);

        /// <summary>
        /// Creates a XidMLExtension instance and attaches the extension to the current component.
        /// </summary>
        /// <param name="namespaceIdentifier">A String specifying the namespace identifier.</param>
        /// <param name="namespaceUri">A String specifying the namespace URI.</param>
        /// <param name="vendorName">A String specifying the authorized name of the vendor.</param>
        /// <returns>The newly created XidMLExtension instance intended for external use.</returns>
        IXidMLExtension CreateAndAddXidMLExtension(String namespaceIdentifier, String namespaceUri,
            String vendorName);

        /// <summary>
        /// Associates an extension with the current component.
        /// </summary>
        /// <param name="extension">The extension to associate with the current component.</param>
        void AddExtension(IXidMLExtension extension);

        /// <summary>
        /// Determines whether an ExtensionNode with the specified namespace prefix and namespace URI exists.
        /// </summary>
        /// <param name="extension">The extension to be checked for existence.</param>
        /// <returns>Returns true if extension exists otherwise false.</returns>
        Boolean ExtensionExists(IXidMLExtension extension);

        /// <summary>
        /// Determines whether an ExtensionNode with the specified namespace prefix and namespace URI exists.
        /// </summary>
        /// <returns>Returns true if extension exists otherwise false.</returns>
        Boolean ExtensionExists(String namespacePrefix, String namespaceURI);

        /// <summary>
        /// Returns a clone of this object.  The clone is a deep clone, meaning all components
        /// contained within the object are cloned as well.  The scopes contained within the
        /// object are performed a shallow-clone.  In other words, the references within the
        /// object are maintained.
        /// </summary>
        /// <returns>
        /// A clone of this object where all components are deep cloned and scopes are shallow cloned.
        /// </returns>
        IFtiComponent Clone();

        /// <summary>
        /// Returns a clone of this object.  The clone is a shallow clone, meaning the children
        /// comprised within the clone are referenced copies of this object children.
        /// </summary>
        /// <returns>
        /// A clone of this object.
        /// All components and scopes are shallow cloned.
        /// </returns>
        IFtiComponent ShallowClone();

        /// <summary>
        /// Whether this component accepts modes; callers check it before using mode features.
        /// </summary>
        Boolean SupportsModes { get; }
    }
}
