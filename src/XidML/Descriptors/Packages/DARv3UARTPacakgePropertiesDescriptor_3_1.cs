namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 UART Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3UARTPacakgePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The data source ID defaults to 00, and UART is an empty marker element.
			string strDefaultXML = "<Properties>"; 
			strDefaultXML += "<DataSourceID>00</DataSourceID>";
			strDefaultXML += "<DataSourceType>";
			strDefaultXML += "<UART/>";
			strDefaultXML += "</DataSourceType>";
			strDefaultXML += "</Properties>";
			return strDefaultXML;
		}
	}
}
