using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	/// <summary>
	/// Provides Default XML for the CAN Package Properties Descriptor Format XML Descriptor version 3.0.
	/// </summary>
	internal class XidMLCANPackagePropertiesHelper :IXMLDescriptor
{
	#region IXMLDescriptor Members

	/// <summary>
	/// Exposes the CAN properties template, which is not included in the CAN package template
	/// itself.
	/// </summary>
	public string GetDefaultXML()
	{
		return CANPackagePropertiesDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
