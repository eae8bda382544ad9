namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 CAN Bus Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3CANBusPackagePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// CAN is selected as BUS with a DataType text value of CAN, not as its own element.
			string strDefaultXML = "<Properties>"; 
			strDefaultXML += "<DataSourceID>00</DataSourceID>";
			strDefaultXML += "<DataSourceType>";
			strDefaultXML += "<BUS>";
			strDefaultXML += "<DataType>CAN</DataType>";
			strDefaultXML += "</BUS>";
			strDefaultXML += "</DataSourceType>";
			strDefaultXML += "</Properties>";
			return strDefaultXML;
		}
	}
}
