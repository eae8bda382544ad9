/*
 * Creates links, plus both kinds of sequence offset: microsecond (double) and sequence number
 * (int).
 */
using IXVIVEL.XidML.Links;

namespace IXVIVEL.XidML.Builder
{
    public interface ILinkFactory
    {
        ILink Create();
        IMicroSecondOffset CreateMicroSecondOffset(double value);
        ISequenceNumberOffset CreateSequenceNumberOffset(int value);
    }
}
