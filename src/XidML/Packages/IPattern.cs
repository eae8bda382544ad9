/*
 * A bit pattern at a bit offset and size, whose value can be set from ASCII, binary or hexadecimal
 * text or read back as a string.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IPattern
    {
        int OffsetBits { get; set; }
        int SizeInBits { get; set; }

        IPatternValue Value { get; set; }

        string ValueAsString { get; set; }

        void SetAsciiValue(string value);
        void SetBinaryValue(string value);
        void SetHexValue(string value);
    }
}
