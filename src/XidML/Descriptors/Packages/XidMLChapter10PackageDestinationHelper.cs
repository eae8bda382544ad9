/*
 * Implements IXMLDescriptor with the Chapter 10 destination default, which is the IENA Ethernet
 * destination XML reused unchanged.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10PackageDestinationHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return Chapter103PackageDestinationDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
