/*
 * Identifies an RS-232 sequence by an optional gap between sequences and a list of patterns placed
 * at bit offsets. The gap can be given in milliseconds or in bits, and it can be removed.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IRS232SequenceIdentifier
    {
        IGapValue Gap { get; }
        bool HasGapValue { get; }

        void RemoveGap();

        void SetGapInMilliseconds(double value);
        void SetGapInBits(int value);

        IList<IPattern> Patterns { get; }

        /// <summary>
        /// Each pattern is added as binary, hex or ASCII text. The int overloads of RemovePattern
        /// and PatternExists find a pattern by its bit offset instead of by reference.
        /// </summary>
        void AddBinaryPattern(int offsetInBits, int sizeInBits, string binaryPattern);
        void AddHexPattern(int offsetInBits, int sizeInBits, string hexPattern);
        void AddAsciiPattern(int offsetInBits, int sizeInBits, string asciiPattern);

        void RemovePattern(IPattern pattern);
        void RemovePattern(int offsetInBits);

        bool PatternExists(IPattern pattern);
        bool PatternExists(int offsetInBits);
    }
}
