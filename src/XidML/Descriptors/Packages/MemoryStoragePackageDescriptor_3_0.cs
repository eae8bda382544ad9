/*
 * Returns a self-closing Memory-Storage element with an empty Name and no children.
 */
using System;

namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MemoryStoragePackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Memory-Storage Name=\"\"/>";

            return xml;
        }
    }
}
