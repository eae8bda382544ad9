/*
 * Extends the common MIL-STD-1553 package properties with a settable count of data words.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IBusControllerToRemoteTerminalProperties : IMILSTD1553PackageProperties
    {
        MILSTD1553NumberOfDataWordsValues NumberOfDataWords { get; set; }
    }
}
