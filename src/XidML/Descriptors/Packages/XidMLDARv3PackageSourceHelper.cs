/*
 * Implements IXMLDescriptor with the DARv3 source default, taken directly from
 * NetworkEndpointDescriptor_3_0 with no wrapping.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3PackageSourceHelper :IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return DARv3PackageSourceDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
