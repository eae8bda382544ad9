/*
 * Implements IXMLDescriptor directly, returning an empty self-closing Sequencing element.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class SequencingDescriptor :IXMLDescriptor
    {
        public string GetDefaultXML()
        {
            string xml = "<Sequencing/>";

            return xml;
        }        
    }
}
