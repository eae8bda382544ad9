/*
 * Returns the addressed MIL-STD-1553 Destination (remote terminal 2, subaddress Any), shared by
 * the BC-to-RT, RT-to-RT, mode no-data and mode receive-data skeletons.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553PackageDestinationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Destination>" +
                          "    <RemoteTerminal>2</RemoteTerminal>" +
                          "    <SubAddress><Any/></SubAddress>" +
                        "</Destination>";

            return xml;
        }
    }
}
