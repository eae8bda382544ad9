/*
 * Implements IXMLDescriptor with the CCDL content location default from
 * CCDLPackageContentLocationDescriptor_3_0, a Location holding zero Offset_Bits.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLCCDLPackageContentLocationHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return CCDLPackageContentLocationDescriptor_3_0.GetDefaultXML();
		}

		#endregion
	}
}
