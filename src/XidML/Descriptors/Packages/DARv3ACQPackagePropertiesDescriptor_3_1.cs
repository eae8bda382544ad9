namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the DARv3 ACQ Package Properties Descriptor Format XML Descriptor version 3.1.
	/// </summary>
	internal class DARv3ACQPackagePropertiesDescriptor_3_1
	{
		/// <summary>
		/// Gets the default XML.
		/// </summary>
		public static string GetDefaultXML()
		{
			// DARv3 properties use DataSourceID and DataSourceType where Chapter 10 uses ChannelID
			// and DataType; ACQ embeds the chapter 4 frame properties.
			string strDefaultXML = "<Properties>";
			strDefaultXML += "<DataSourceID>00</DataSourceID>";
			strDefaultXML += "<DataSourceType>";
			strDefaultXML += "<ACQ>";
			strDefaultXML += IRIG106Chp4PackagesFramePropertiesDescriptor_3_0.GetDefaultXML();
			strDefaultXML += "</ACQ>";
			strDefaultXML += "</DataSourceType>";
			strDefaultXML += "</Properties>";
			return strDefaultXML;
		}
	}
}
