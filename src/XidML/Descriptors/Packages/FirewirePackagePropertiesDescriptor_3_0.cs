namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Firewire Package Properties Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class FirewirePackagePropertiesDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
		  // The word count and channel both default to 0; the spaces are kept inside the XML text.
		  string strDefaultXML = "    <Properties>";
				strDefaultXML += "        <NumberOfWords>0</NumberOfWords>";
				strDefaultXML += "        <Channel>0</Channel>";
			  strDefaultXML += "    </Properties>";
			return strDefaultXML;
		}
	}
}
