/*
 * Locates content in a CCDL package through one offset, given in bits.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface ICCDLPackageContentLocation : IPackageContentLocation
    {
        void SetOffset(Int32 bits);
    }
}
