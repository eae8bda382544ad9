/*
 * Returns a new DocumentationDescriptor_3_0 on each GetDescriptor call, giving the documentation
 * area its default XML source.
 */
using IXVIVEL.XidML.Descriptors.Documentation;
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors
{
    internal class XidMLDocumentationDescriptor : IXidMLDocumentationDescriptor
    {
        #region IXidMLDocumentationDescriptor Members

        public IXMLDescriptor GetDescriptor()
        {
            return new DocumentationDescriptor_3_0();
        }

        #endregion
    }
}
