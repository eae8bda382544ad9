namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 ACQ Package Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3ACQPackageDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// Every DARv3 package places its properties first and then the shared destination,
			// inside a DARv3 element with an empty Name.
			string strDefaultXML = "<DARv3 Name=\"\">"; 
			strDefaultXML += DARv3ACQPackagePropertiesDescriptor_3_1.GetDefaultXML();
			strDefaultXML += DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
			strDefaultXML +="</DARv3>"; 
			return strDefaultXML;
		}
	}
}
