namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 Package Source Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3PackageSourceDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The DARv3 source uses the generic network endpoint template unchanged.
			string strDefaultXML =  NetworkEndpointDescriptor_3_0.GetDefaultXML();
			return strDefaultXML;
		}
	}
}
