/*
 * A bit enumeration entry that pairs a description with a value, both held as strings.
 */
namespace IXVIVEL.XidML.Parameters
{
    public interface IBitEnumeration
    {
        string Description { get; set; }
        string Value { get; set; }
    }
}
