/*
 * Gap value given as an integer number of bits.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IBitsGapValue : IGapValue
    {
        int Value { get; }
    }
}
