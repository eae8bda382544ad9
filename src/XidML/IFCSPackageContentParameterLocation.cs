using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An FCS location can be given in bits or in words.
    /// </summary>
    public interface IFCSPackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets the message-relative offset of the parameter in the FCS signal.
        /// </summary>
        /// <param name="bits">An integer value reflecting the message-relative offset of the parameter in the
        /// FCS signal, in bits.</param>
        void SetOffsetInBits(Int32 bits);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the FCS signal.
        /// </summary>
        /// <param name="words">An integer value reflecting the message-relative offset of the parameter in the
        /// FCS message.</param>
        void SetOffsetInWords(Int32 words);
    }
}
