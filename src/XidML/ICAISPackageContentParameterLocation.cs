using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A CAIS location can be given in bits or in microseconds; the word-named parameter of the
    /// second setter takes microseconds.
    /// </summary>
    public interface ICAISPackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets the message-relative offset of the parameter in the CAIS signal.
        /// </summary>
        /// <param name="bits">An integer value reflecting the message-relative offset of the parameter in the
        /// CAIS signal, in bits.</param>
        void SetOffsetInBits(Int32 bits);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the CAIS signal.
        /// </summary>
        /// <param name="words">An integer value reflecting the message-relative offset of the parameter in the
        /// CAIS message.</param>
        void SetOffsetInMicroSeconds(Int32 words);
    }
}
