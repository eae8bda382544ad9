/*
 * Label and value pair, both strings, for an event enumeration.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IEventEnumeration
    {
        string Label { get; set; }
        string Value { get; set; }
    }
}
