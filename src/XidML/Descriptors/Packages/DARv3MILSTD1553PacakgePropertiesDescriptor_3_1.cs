namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the MILSTD 1553 Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3MILSTD1553PacakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The data source ID defaults to 00, and MIL-STD-1553 is an empty marker element.
			string strDefaultXML = "<Properties>";
			 strDefaultXML += "<DataSourceID>00</DataSourceID>";
			 strDefaultXML += "<DataSourceType>";
			 strDefaultXML += "<MIL-STD-1553/>";
			 strDefaultXML += "</DataSourceType>";
			strDefaultXML +="</Properties>";
			
			return strDefaultXML;
			
		}
	}
}
