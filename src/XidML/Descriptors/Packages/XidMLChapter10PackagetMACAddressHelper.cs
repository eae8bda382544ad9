/*
 * Implements IXMLDescriptor by reusing DARv3PackageMACAddressDescriptor_3_1, a MACAddress element
 * of six zero octets.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLChapter10PackagetMACAddressHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return DARv3PackageMACAddressDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
