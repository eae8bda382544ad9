/*
 * Chapter 10 Ethernet format 1 properties, adding the speed as text.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IChapter10EthernetFormat1PackageProperties : IChapter10Properties
    {
        String Speed { get; set; }
    }
}
