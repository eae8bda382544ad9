/*
 * Implements IXMLDescriptor with the Chapter 10 source default, taken directly from
 * NetworkEndpointDescriptor_3_0 with no wrapping.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
  	   internal class XidMLChapter10PackageSourceHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter10PackageSourceDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
