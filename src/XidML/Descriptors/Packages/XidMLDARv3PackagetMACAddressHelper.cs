/*
 * Implements IXMLDescriptor with the DARv3 MAC address default, a MACAddress element of six zero
 * octets.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3PackagetMACAddressHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return DARv3PackageMACAddressDescriptor_3_1.GetDefaultXML();
	}

	#endregion
}
}
