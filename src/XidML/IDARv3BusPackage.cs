/*
 * A DARv3 package that also records its data type as text.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IDARv3BusPackage : IDARv3Package
    {
        String Datatype { get; set; }
    }
}
