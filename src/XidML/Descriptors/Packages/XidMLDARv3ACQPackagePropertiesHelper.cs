/*
 * Implements IXMLDescriptor with only the DARv3 ACQ Properties element, whose ACQ section embeds
 * the chapter 4 frame properties.
 */
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors.Packages
{
	internal class XidMLDARv3ACQPackagePropertiesHelper:IXMLDescriptor
	{
		#region IXMLDescriptor Members

		public string GetDefaultXML()
		{
			return DARv3ACQPackagePropertiesDescriptor_3_1.GetDefaultXML();
		}

		#endregion
	}
}
