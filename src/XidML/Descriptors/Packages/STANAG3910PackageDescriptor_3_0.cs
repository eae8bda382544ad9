namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages 
    /// of type STANAG 3910 1.0.
    /// </summary>
    internal class STANAG3910PackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for an Package of type STANAG 3910 1.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The element is self-closing and has no Properties child, so any properties must be
            // inserted before it is closed.
            string stringXML = "<STANAG-3910-1.0 Name=\"\"/>";

            return stringXML;
        }
        #endregion
    }
}
