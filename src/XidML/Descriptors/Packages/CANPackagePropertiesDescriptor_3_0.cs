namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAN Package Properties Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CANPackagePropertiesDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The identifier defaults to the Type2.0A form with an empty Value element that the
			// caller fills in.
			string strDefaultXML = "<Properties>";
			strDefaultXML += "    <Identifier>";
			strDefaultXML += "        <Type2.0A>";
			strDefaultXML += "            <Value/>";
			strDefaultXML += "        </Type2.0A>";
			strDefaultXML += "    </Identifier>";
			strDefaultXML += "</Properties>";
			return strDefaultXML;
		}
	}
}
