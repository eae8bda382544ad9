/*
 * Chapter 10 computer-generated format 1 properties, adding a TMATS file format string.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IChapter10ComputerGeneratedFormat1PackageProperties : IChapter10Properties
    {
        String TMATSFileFormat { get; set; }
    }
}
