namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the Chapter 10 Package Source Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class Chapter10PackageSourceDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// The package source uses the generic network endpoint template unchanged.
			return NetworkEndpointDescriptor_3_0.GetDefaultXML();
		}
	}
}
