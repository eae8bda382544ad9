namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 Package Destination Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter103PackageDestinationDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{

			// Chapter 10 packages use the same destination fragment as IENA Ethernet packages, so
			// changing that template changes this one too.
			string strDefaultXML = IENAEthernetPackageDestinationDescriptor_3_0.GetDefaultXML();
			return strDefaultXML;
		}
	}
}
