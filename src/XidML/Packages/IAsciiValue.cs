/*
 * Pattern value whose content is a string.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IAsciiValue : IPatternValue
    {
        string Value { get; }
    }
}
