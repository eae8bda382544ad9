/*
 * Exposes the StartIdentification element through IXMLDescriptor with its {0} placeholder still
 * unfilled.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLRS232PackageSequenceIdentificationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return RS232PackageSequenceIdentificationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
