/*
 * Chapter 10 ARINC 429 format 1 properties, adding a free-text Type.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IChapter10ARINC429Format1Properties : IChapter10Properties
    {
        String Type { get; set; }
    }
}
