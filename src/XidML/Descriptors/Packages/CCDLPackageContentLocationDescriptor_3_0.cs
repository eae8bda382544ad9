/*
 * Builds the default CCDL content location XML: a Location element holding a zero Offset_Bits
 * value.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class CCDLPackageContentLocationDescriptor_3_0
	{
		public static string GetDefaultXML()
		{
			string strDefaultXML = "<Location>"; 
			      strDefaultXML += "<Offset_Bits>0</Offset_Bits>"; 
  			      strDefaultXML += "</Location>"; 	
			return strDefaultXML;
		}
	}
}
