/*
 * Extends the common MIL-STD-1553 package properties with a settable mode code.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IBroadcastModeNoDataProperties : IMILSTD1553PackageProperties
    {
        MILSTD1553ModeCodeValues ModeCode { get; set; }
    }
}
