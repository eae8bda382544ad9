/*
 * Gap value given as a double number of milliseconds.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IMillisecondGapValue : IGapValue
    {
        double Value { get; }
    }
}
