/*
 * Fill value that can be read and written both as an integer and as text.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IFillValue
    {
        int Value { get; set; }
        string ValueAsString { get; set; }
    }
}
