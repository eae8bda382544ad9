/*
 * Chapter 10 time format 2 properties, holding a Chapter10TimeFormat2 value.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface IChapter10TimeFormat2Properties : IChapter10Properties
    {
        Chapter10TimeFormat2 TimeFormat { get; set; }
    }
}
