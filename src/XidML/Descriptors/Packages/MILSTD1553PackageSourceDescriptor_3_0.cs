/*
 * Returns the MIL-STD-1553 Source (remote terminal 1, subaddress Any), used wherever a skeleton
 * names a transmitting terminal.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553PackageSourceDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Source>" +
                          "    <RemoteTerminal>1</RemoteTerminal>" +
                          "    <SubAddress><Any/></SubAddress>" +
                        "</Source>";

            return xml;
        }
    }
}
