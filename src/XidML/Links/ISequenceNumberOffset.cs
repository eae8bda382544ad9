/*
 * Sequence offset given as an integer sequence number.
 */
namespace IXVIVEL.XidML.Links
{
    public interface ISequenceNumberOffset : ISequenceValue
    {
        int Value { get; set; }
    }
}
