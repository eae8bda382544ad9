namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 CAN Bus Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3CANBusPackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Uses the DARv3 layout: the CAN bus properties first, then the destination.
			string strDefaultXML = "<DARv3 Name=\"\">";
			strDefaultXML += DARv3CANBusPackagePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML +="</DARv3>"; 
			return strDefaultXML;
		}
	}
}
