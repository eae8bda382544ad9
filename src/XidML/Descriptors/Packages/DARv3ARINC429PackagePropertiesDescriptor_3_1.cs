/*
 * Builds the default DARv3 ARINC 429 Properties XML: DataSourceID 00 and an empty A429 element
 * inside DataSourceType, used by DARv3ARINC429PackageDescriptor_3_1.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class DARv3ARINC429PackagePropertiesDescriptor_3_1
	{
		public static string GetDefaultXML()
		{
			string strDefaultXML = "<Properties>"; 
			strDefaultXML += "<DataSourceID>00</DataSourceID>";
			strDefaultXML += "<DataSourceType>";
			strDefaultXML += "<A429/>";
			strDefaultXML += "</DataSourceType>";
			strDefaultXML += "</Properties>";
			return strDefaultXML;
		}
	}
}
