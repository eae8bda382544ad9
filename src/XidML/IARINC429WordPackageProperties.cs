/*
 * Exposes the label, SSM and SDI of an ARINC 429 word package. Each is available as a nullable
 * typed value and as text, with a Has flag that reports whether it is present.
 */
using System;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IARINC429WordPackageProperties : IPackageProperties
    {
        Boolean HasLabel { get; }
        Nullable<Int32> Label { get; set; }
        String LabelAsString { get; set; }
        Boolean HasSSM { get; }
        Nullable<ARINC429SSMValues> SSM { get; set; }
        String SSMAsString { get; set; }
        Boolean HasSDI { get; }
        Nullable<ARINC429SDIValues> SDI { get; set; }
        String SDIAsString { get; set; }
    }
}
