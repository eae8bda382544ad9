namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for 
    /// iNET-X Placed 3.0 Package descriptors.
    /// </summary>
    internal class xNetPackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for a 
        /// iNET-X Placed 3.0 Package descriptor.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The Name attribute starts empty with no {0} placeholder, unlike the Placed 3.0
            // template, so formatting it would fill in nothing.
            string stringXML = "<iNET-X  Name=\"\">";
            stringXML += xNetPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
