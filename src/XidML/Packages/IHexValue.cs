/*
 * Pattern value whose hexadecimal content is held as an int.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IHexValue : IPatternValue
    {
        int Value { get; }
    }
}
