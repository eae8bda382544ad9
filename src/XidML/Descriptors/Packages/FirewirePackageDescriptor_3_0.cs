namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Firewire Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class FirewirePackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The FireWire element carries an empty Name and nests its properties fragment inside.
			string strDefaultXML = "<Firewire  Name=\"\">";
			strDefaultXML += FirewirePackagePropertiesDescriptor_3_0.GetDefaultXML();
			strDefaultXML += "</Firewire>";
			return strDefaultXML;
		}
	}
}
