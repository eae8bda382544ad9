/*
 * Pattern value whose binary content is held as a string.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IBinaryValue : IPatternValue
    {
        string Value { get; }
    }
}
