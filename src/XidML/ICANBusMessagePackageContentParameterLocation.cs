using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A CAN location can be given in bits or in bytes; the parameter of the second setter takes
    /// bytes despite being named words.
    /// </summary>
    public interface ICANBusMessagePackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets the message-relative offset of the parameter in the CAN bus message.
        /// </summary>
        /// <param name="bits">An integer value reflecting the message-relative offset of the parameter in the
        /// CAN bus message, in bits.</param>
        void SetOffsetInBits(Int32 bits);

        /// <summary>
        /// Sets the message-relative offset of the parameter in the CAN bus message.
        /// </summary>
        /// <param name="words">An integer value reflecting the message-relative offset of the parameter in the
        /// CAN bus message, in bytes.</param>
        void SetOffsetInBytes(Int32 words);
    }
}
