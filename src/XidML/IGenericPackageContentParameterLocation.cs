using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An offset can be set in any of several units: bits, bytes, words, microseconds, an address
    /// or an identifier. The minor frame is nullable and is left null when it is not used.
    /// </summary>
    public interface IGenericPackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Gets or sets the minor frame.
        /// </summary>
        Nullable<Int32> MinorFrame { get; set; }

        /// <summary>
        /// Sets the message-relative offset of the parameter in the package.
        /// </summary>
        /// <param name="bits">An integer value reflecting the message-relative offset of the parameter in the
        /// package, in bits.</param>
        void SetOffsetInBits(Int32 bits);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the package.
        /// </summary>
        /// <param name="bytes">An integer value reflecting the message-relative offset of the parameter in the
        /// package.</param>
        void SetOffsetInBytes(Int32 bytes);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the package.
        /// </summary>
        /// <param name="words">An integer value reflecting the message-relative offset of the parameter in the
        /// package, in words.</param>
        void SetOffsetInWords(Int32 words);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the package.
        /// </summary>
        /// <param name="microseconds">An integer value reflecting the message-relative offset of the parameter in the
        /// package.</param>
        void SetOffsetInMicroSeconds(Double microseconds);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the package.
        /// </summary>
        /// <param name="address">A string value reflecting the message-relative offset of the parameter in the
        /// package.</param>
        void SetOffsetAddress(String address);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the package.
        /// </summary>
        /// <param name="identifier">A string value reflecting the message-relative offset of the parameter in the
        /// package.</param>
        void SetOffsetIdentifier(String identifier);
    }
}
