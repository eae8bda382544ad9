/*
 * Base for the Chapter 10 properties types, holding a channel ID string and an integer UDP header
 * transfer format.
 */
namespace IXVIVEL.XidML
{
    public interface IChapter10Properties : IPackageProperties
    {
        string ChannelID { get; set; }
        int UDPHeaderTrasferFormat { get; set; }
    }
}
