/*
 * Common base of gap values, exposing the value as text.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IGapValue
    {
        string ValueAsString { get; }
    }
}
