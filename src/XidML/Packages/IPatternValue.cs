/*
 * The value of a pattern, which is available only through its string form.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IPatternValue
    {
        string ValueAsString { get; }
    }
}
