/*
 * Common base of sequence offsets, giving their value as text.
 */
namespace IXVIVEL.XidML.Links
{
    public interface ISequenceValue
    {
        string ValueAsString { get; }
    }
}
