
/*
 * Declares an empty internal class with no fields or methods, so it holds no state.
 */
namespace IXVIVEL.XidML.Instruments.Instrument
{
    internal class ChannelsHelper
    {
    }
}
