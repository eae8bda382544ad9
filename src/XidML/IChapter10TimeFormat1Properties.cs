/*
 * Chapter 10 time format 1 properties, holding a Chapter10TimeFormat1 value.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IChapter10TimeFormat1Properties : IChapter10Properties
    {
        Chapter10TimeFormat1 TimeFormat { get; set; }
    }
}
