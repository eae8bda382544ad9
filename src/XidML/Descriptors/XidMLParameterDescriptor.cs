/*
 * Returns a new ParameterDescriptor_1_4 per call, so the 3.0.0 descriptor set uses the 1.4
 * parameter template.
 */
using IXVIVEL.XidML.Descriptors.Parameters;
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors
{
    internal class XidMLParameterDescriptor : IXidMLParameterDescriptor
    {
        #region IXidMLParameterDescriptor Members

        public IXMLDescriptor GetDescriptor()
        {
            return new ParameterDescriptor_1_4();
        }

        #endregion
    }
}
