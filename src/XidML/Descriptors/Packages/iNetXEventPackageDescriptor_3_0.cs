namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type iNET-X Event 3.0.
    /// </summary>
    internal class iNetXEventPackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type i-NET-X Event 3.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The Event template wraps its properties in the same named iNET-X element, leaving
            // {0} open for string.Format.
            string stringXML = "<iNET-X  Name=\"{0}\">";
            stringXML += iNetXEventPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
