/*
 * Extends the common MIL-STD-1553 package properties with a settable number of data words.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IBusControllerToAllRemoteTerminalsProperties : IMILSTD1553PackageProperties
    {
        MILSTD1553NumberOfDataWordsValues NumberOfDataWords { get; set; }
    }
}
