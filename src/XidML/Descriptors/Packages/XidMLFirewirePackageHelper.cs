/*
 * Implements IXMLDescriptor with the Firewire package default: zero NumberOfWords and Channel
 * properties inside a Firewire element.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLFirewirePackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return FirewirePackageDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
