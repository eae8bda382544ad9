namespace IXVIVEL.XidML.Descriptors.Packages
{
    /// <summary>
    /// Default static XML encapsulations for Packages
    /// of type iNET-X Block 3.0.
    /// </summary>
    internal class iNetXBlockPackageDescriptor_3_0
    {
        #region Public Methods 

        /// <summary>
        /// Returns the default XML for Package of type i-NET-X Block 3.0.
        /// </summary>
        public static string GetDefaultXML()
        {
            // The wrapper adds no PlaceParametersContiguously flag, unlike the Analog and Placed
            // templates; it nests the Block properties fragment inside the iNET-X element.
            string stringXML = "<iNET-X  Name=\"{0}\">";
            stringXML += xNetBlockPackagePropertiesDescriptor_3_0.GetDefaultXML();
            stringXML += "</iNET-X>";

            return stringXML;
        }
        #endregion
    }
}
