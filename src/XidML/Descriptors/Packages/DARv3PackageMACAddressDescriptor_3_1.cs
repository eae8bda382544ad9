namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 Package MAC Address Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3PackageMACAddressDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The MAC address defaults to all zeros in dash-separated form for the user to
			// replace.
			return "<MACAddress>00-00-00-00-00-00</MACAddress>";
		}
	}
}
