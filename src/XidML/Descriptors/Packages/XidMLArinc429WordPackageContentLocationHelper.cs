/*
 * Implements IXMLDescriptor by returning the Location default from
 * Arinc429WordPackageContentLocationDescriptor_3_0 as it is.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLArinc429WordPackageContentLocationHelper:IXMLDescriptor
{
	#region IXMLDescriptor Members

	public string GetDefaultXML()
	{
		return Arinc429WordPackageContentLocationDescriptor_3_0.GetDefaultXML();
	}

	#endregion
}
}
