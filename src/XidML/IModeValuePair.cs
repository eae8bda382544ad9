/*
 * Pairs a read-only mode name with a settable value of type T.
 */
namespace IXVIVEL.XidML
{
    public interface IModeValuePair<T>
    {
        string Mode { get; }
        T Value { get; set; }
    }
}
