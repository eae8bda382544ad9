/*
 * Hands out the link descriptor, creating a fresh LinkDescriptor_1_3 instance on every
 * GetDescriptor call rather than caching one.
 */
using IXVIVEL.XidML.Descriptors.Datalinks;
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors
{
    internal class XidMLDatalinkDescriptor : ILinkDescriptor
    {
        #region ILinkDescriptor Members

        public IXMLDescriptor GetDescriptor()
        {
            return new LinkDescriptor_1_3();
        }

        #endregion
    }
}
