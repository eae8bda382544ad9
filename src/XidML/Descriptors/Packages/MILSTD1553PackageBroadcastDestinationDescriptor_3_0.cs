/*
 * Returns a Destination with subaddress Any and no RemoteTerminal element, which the broadcast
 * message skeletons embed.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553PackageBroadcastDestinationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Destination>" +
                          "    <SubAddress><Any/></SubAddress>" +
                        "</Destination>";

            return xml;
        }
    }
}
