/*
 * Implements IXMLDescriptor with the ARINC-429-Word default: an empty Name attribute and an empty
 * Properties element.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLArinc429WordPackageHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return Arinc429WordPackageDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
