using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Despite the parameter being named words, the offset is given in bytes.
    /// </summary>
    public interface IFireWirePackageContentParameterLocation : IPackageContentLocation
    {
        /// <summary>
        /// Sets the message-relative offset of the parameter in the FireWire message.
        /// </summary>
        /// <param name="words">An integer value reflecting the message-relative offset of the parameter in the
        /// fireWire message, in bytes.</param>
        void SetOffset(Int32 words);
    }
}
