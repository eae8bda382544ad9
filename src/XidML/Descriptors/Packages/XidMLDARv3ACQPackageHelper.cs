/*
 * Implements IXMLDescriptor with the DARv3 ACQ package default: ACQ frame properties, then the
 * DARv3 destination.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3ACQPackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return DARv3ACQPackageDescriptor_3_1.GetDefaultXML();
	}

	#endregion
}
}
