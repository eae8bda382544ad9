/*
 * Describes how one named parameter is placed in a package. It carries optional settings for bit
 * width, most significant bit, parity, justification, mask and complement, and each setting has a
 * matching HasValue flag that says whether it is set.
 */
using System;

using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Packages
{
    public interface IPackageParameterMapping : IPackageContentMapping
    {
        string Name { get; }

        IParameter Parameter { get; }

        Int32? NumberOfDataBits { get; set; }
        bool HasValueNumberOfDataBits { get; }

        MostSignificantBit? MostSignificantBit { get; set; }
        bool HasValueMostSignificantBit { get; }

        ParityValues? Parity { get; set; }
        bool HasValueParity { get; }

        JustificationValues? Justification { get; set; }
        bool HasValueJustification { get; }

        /// <summary>
        /// Mask is a string rather than a nullable value type, so HasValueMask is the way to tell
        /// whether a mask is set.
        /// </summary>
        String Mask { get; set; }
        bool HasValueMask { get; }

        Boolean? Complement { get; set; }
        bool HasValueComplement { get; }
    }
}
