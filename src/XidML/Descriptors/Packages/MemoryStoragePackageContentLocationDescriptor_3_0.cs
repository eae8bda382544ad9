/*
 * Returns the memory-storage Location fragment, which uses an address offset (default 0) instead
 * of a word offset.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MemoryStoragePackageContentLocationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Location>" +
                          "<Offset_Address>0</Offset_Address>" +
                         "</Location>";

            return xml;
        }
    }
}
