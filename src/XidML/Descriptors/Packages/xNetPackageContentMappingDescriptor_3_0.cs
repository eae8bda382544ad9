namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 Package content mappings.
    /// </summary>
    internal class xNetPackageContentMappingDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Placed 3.0 Package content mapping.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The parameter reference must come before the location here; reordering the two calls
            // would change the element order inside Mapping.
            string stringXML = "<Mapping>";
            stringXML += PackageParameterReferenceDescriptor_3_0.GetDefaultXML();
            stringXML += xNetPackageContentLocationDescriptor_3_0.GetDefaultXML();
            stringXML += "</Mapping>";

            return stringXML;
        }
        #endregion
    }
}
