/*
 * Implements IXMLDescriptor with the DARv3 destination default, which reuses the IENA Ethernet
 * destination XML unchanged.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3PackageDestinationHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return DARv3PackageDestinationDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
