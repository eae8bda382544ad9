using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the XidML Firewire Package Content Location Format XML Descriptor version 3.0.
	/// </summary>
	internal class XidMLFirewirePackageContentLocationHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	/// <summary>
	/// Exposes the FireWire word-offset content location template through the IXMLDescriptor
	/// interface.
	/// </summary>
	public string GetDefaultXML()
	{
		return FirewirePackageContentLocationDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
