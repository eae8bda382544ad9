/*
 * Returns the Properties block that the mode-code message skeletons embed, holding mode code 0.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553PackageModeCodePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Properties>" +
                         "    <ModeCode>0</ModeCode>" +
                         "</Properties>";

            return xml;
        }
    }
}
