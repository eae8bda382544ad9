/*
 * Returns a new ParameterUnitDescriptor_3_0 on each call, whose template leaves the unit's Name as
 * an unfilled {0} format item.
 */
using IXVIVEL.XidML.Descriptors.Parameters;

using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors
{
    internal class XidMLParameterUnitDescriptor : IXidMLParameterUnitDescriptor
    {
        #region IXidMLParameterUnitDescriptor Members

        public IXMLDescriptor GetDescriptor()
        {
            return new ParameterUnitDescriptor_3_0();
        }

        #endregion
    }
}
