using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Defines the core functionality of a XidML generic package.
    /// </summary>
    public interface IGenericPackage : IPackage
    {
        /// <summary>
        /// Gets or sets the text value indicating the type of message.
        /// </summary>
        String Type { get; set; }

        /// <summary>
        /// Gets or sets the text value indicating the sub-type of message.
        /// </summary>
        String Subtype { get; set; }

        /// <summary>
        /// Creates and adds properties for the generic package..
        /// </summary>
        IGenericPackageProperties AddProperties();
    }
}
