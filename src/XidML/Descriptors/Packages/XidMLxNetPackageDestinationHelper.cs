using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// xNet Package destinations.
    /// </summary>
    internal class XidMLxNetPackageDestinationHelper : IXMLDescriptor
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// xNet Package destination.
        /// </summary>
        public string GetDefaultXML()
        {
            // Returns the Destination template through the descriptor whose name is spelled xNett.
            return xNettPackageDestinationDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
