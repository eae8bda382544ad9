namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 MILSTD1553 Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3MILSTD1553PackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Uses the DARv3 layout: the MIL-STD-1553 properties first, then the destination.
			string strDefaultXML = "<DARv3 Name=\"\">";
				 strDefaultXML += DARv3MILSTD1553PacakgePropertiesDescriptor_3_1.GetDefaultXML();
				 strDefaultXML += DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
				 strDefaultXML +="</DARv3>";

			return strDefaultXML;
		}
	}
}
