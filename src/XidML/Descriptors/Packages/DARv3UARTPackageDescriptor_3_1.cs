namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 UART Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3UARTPackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Uses the DARv3 layout: the UART properties first, then the destination.
			string strDefaultXML = "<DARv3 Name=\"\">";
			strDefaultXML += DARv3UARTPacakgePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML +="</DARv3>"; 
			return strDefaultXML;
		}
	}
}
