namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 Package Destination Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3PackageDestinationDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// DARv3 uses the same destination template as IENA Ethernet, so changing that template
			// changes this one too.
			string strDefaultXML = IENAEthernetPackageDestinationDescriptor_3_0.GetDefaultXML();

			return strDefaultXML;
		}
	}
}
