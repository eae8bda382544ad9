/*
 * Implements IXMLDescriptor by assembling the DARv3 MIL-STD-1553 default inline: the DARv3 element
 * wraps the MIL-STD-1553 properties followed by the destination, the same markup
 * DARv3MILSTD1553PackageDescriptor_3_1 returns.
 */
using IXVIVEL.XidML.Descriptors.Packages;


namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3MILSTD1553PackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			string strDefaultXML = "<DARv3 Name=\"\">";
				 strDefaultXML += DARv3MILSTD1553PacakgePropertiesDescriptor_3_1.GetDefaultXML();
				 strDefaultXML += DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
				 strDefaultXML +="</DARv3>";

			return strDefaultXML;

		}

		#endregion
	}
}
