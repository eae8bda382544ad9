namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 ARINC 429 Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3ARINC429PackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Uses the DARv3 layout: the ARINC 429 properties first, then the destination.
			string strDefaultXML = "<DARv3 Name=\"\">";
			strDefaultXML += DARv3ARINC429PackagePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML += "</DARv3>"; 
			return strDefaultXML;
		}
	}
}
