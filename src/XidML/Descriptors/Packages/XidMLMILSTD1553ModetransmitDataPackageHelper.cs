/*
 * Exposes the mode-code transmit-data message skeleton, sourced from terminal 1, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553ModetransmitDataPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553ModeTransmitDataPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
