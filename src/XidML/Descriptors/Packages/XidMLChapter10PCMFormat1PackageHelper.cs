/*
 * Implements IXMLDescriptor with the IRIG-106-Ch-10 PCM Format_1 default, whose properties embed
 * the IRIG106Chp4PackagesFramePropertiesDescriptor_3_0 output.
 */
using IXVIVEL.XidML.Descriptors.Packages;


namespace IXVIVEL.XidML.Descriptors.Packages
{
		internal class XidMLChapter10PCMFormat1PackageHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter10PCMFormat1PackageDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
