/*
 * Locates content in an ARINC 429 word package through one offset, given in bits.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IARINC429WordPackageContentLocation : IPackageContentLocation
    {
        void SetOffset(Int32 bits);
    }
}
