/*
 * Fill value mapping with nullable justification and parity, each paired with a HasValue flag, and
 * with the fill value as text.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Packages
{
    public interface IPackageFillValueMapping : IPackageContentMapping
    {
        JustificationValues? Justification { get; set; }
        ParityValues? Parity { get; set; }
        string FillValue { get; }
        bool HasValueJustification { get; }
        bool HasValueParity { get; }
    }
}
