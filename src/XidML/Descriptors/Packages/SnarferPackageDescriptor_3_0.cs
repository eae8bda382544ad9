namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type Snarfer 3.0.
    /// </summary>
    internal class SnarferPackageDescriptor_3_0 
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type
        /// Snarfer 3.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The Name attribute starts empty and, unlike the iNET-X templates, holds no {0}
            // placeholder, so a caller formatting it gets no name filled in.
            string stringXML = "<Snarfer Name=\"\">";
            stringXML += SnarferPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</Snarfer>";

            return stringXML;
        }
        #endregion
    }
}
