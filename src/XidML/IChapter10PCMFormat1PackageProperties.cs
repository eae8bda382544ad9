/*
 * Combines IRIG 106 chapter 4 and Chapter 10 properties, and adds word-unpacking and
 * throughput-mode flags.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IChapter10PCMFormat1PackageProperties : IIRIG106Ch4PackageProperties, IChapter10Properties
    {
        Boolean WordUnpackingEnabled { get; set; }
        Boolean ThroughputModeEnabled { get; set; }
    }
}
