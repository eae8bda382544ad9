/*
 * Sequence offset in microseconds, held as a double.
 */
namespace IXVIVEL.XidML.Links
{
    public interface IMicroSecondOffset : ISequenceValue
    {
        double Value { get; set; }
    }
}
