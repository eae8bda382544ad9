/*
 * Gives the instrument area seven separate descriptor getters, one per instrument sub-element: the
 * instrument itself, settings, specification, channels, channel groups, parsers and parameter
 * references. Each getter returns a newly created helper, so no state is shared between calls.
 */
using IXVIVEL.XidML.Descriptors.Instrumentation;
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors
{
    internal class XidMLInstrumentDescriptor : IXidMLInstrumentDescriptor
    {
        #region IXidMLInstrumentDescriptor Members

        public IXMLDescriptor GetDescriptor()
        {
            return new XidMLInstrumentHelper();
        }

        public IXMLDescriptor GetSettingDescriptor()
        {
            return new XidMLInstrumentSettingHelper();
        }

        public IXMLDescriptor GetSpecificationDescriptor()
        {
            return new XidMLInstrumentSpecificationHelper();
        }

        public IXMLDescriptor GetChannelDescriptor()
        {
            return new XidMLInstrumentChannelHelper();
        }

        public IXMLDescriptor GetChannelGroupDescriptor()
        {
            return new XidMLInstrumentChannelGroupHelper();
        }

        public IXMLDescriptor GetParserDescriptor()
        {
            return new XidMLInstrumentParserHelper();
        }

        public IXMLDescriptor GetParameterReferenceDescriptor()
        {
            // The parameter reference helper is reached here, through the instrument descriptor,
            // not through the parameter descriptor.
            return new XidMLInstrumentParameterReferenceHelper();
        }
        #endregion
    }
}
