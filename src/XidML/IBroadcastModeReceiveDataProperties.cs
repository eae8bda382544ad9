/*
 * Extends the common MIL-STD-1553 package properties with a settable mode code value.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IBroadcastModeReceiveDataProperties : IMILSTD1553PackageProperties
    {
        MILSTD1553ModeCodeValues ModeCode { get; set; }
    }
}
