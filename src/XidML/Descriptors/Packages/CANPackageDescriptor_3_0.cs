namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAN Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class CANPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The CAN message is a self-closing element with an empty Name; its properties come
			// from a separate descriptor.
			string strDefaultXML = "<CAN-Bus-Message Name=\"\"/>"; 	
			return strDefaultXML;
		}
	}
}
