using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// The ARINC 429 block location exposes a single offset, given in bits.
    /// </summary>
    public interface IARINC429BlockPackageContentLocation : IPackageContentLocation
    {
        void SetOffset(Int32 bits);
    }
}
