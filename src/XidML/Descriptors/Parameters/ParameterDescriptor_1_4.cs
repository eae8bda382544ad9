/*
 * Supplies a default parameter XML template: unitless, offset-binary data, 16 bits wide.
 */
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors.Parameters
{
    internal class ParameterDescriptor_1_4 : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            // The {0} in Name is a composite-format item; this method returns it unfilled.
            string xml = "<Parameter  Name=\"{0}\">";
            xml += "        <BaseUnit>Unitless</BaseUnit>";
            xml += "        <DataFormat>OffsetBinary</DataFormat>";
            xml += "        <SizeInBits>16</SizeInBits>";
            xml += "</Parameter>";

            return xml;
        }
        #endregion
    }
}
