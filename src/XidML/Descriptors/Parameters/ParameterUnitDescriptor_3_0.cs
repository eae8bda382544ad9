/*
 * Supplies a default parameter-unit XML template with a Unitless base unit; its Name attribute
 * keeps a {0} format item unfilled.
 */
using IXVIVEL.XidML;

namespace IXVIVEL.XidML.Descriptors.Parameters
{
    internal class ParameterUnitDescriptor_3_0 : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            string xml = "<ParameterUnit  Name=\"{0}\">";
            xml += "        <BaseUnit>Unitless</BaseUnit>";
            xml += "</ParameterUnit>";

            return xml;
        }
        #endregion
    }
}
