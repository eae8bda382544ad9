using IXVIVEL.XidML.Instruments.Instrument.Packet;
using IXVIVEL.XidML.Instruments.Instrument.Parameter;
using IXVIVEL.XidML.Instruments.Instrument.Specification;

namespace IXVIVEL.XidML.Instruments.Instrument
{
    /// <summary>
    /// Empty helper type with no members.
    /// </summary>
    internal class ChannelsHelper
    {
    }
}
