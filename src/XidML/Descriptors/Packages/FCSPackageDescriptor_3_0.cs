namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the FCS Package Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class FCSPackageDescriptor_3_0
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			return "<FCS-Message  Name=\"\"/>";
		}
	}
}
