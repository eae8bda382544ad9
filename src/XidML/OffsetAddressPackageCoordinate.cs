using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for OffsetAddressPackageCoordinate.
	/// </summary>
	class OffsetAddressPackageCoordinate 
		: PackageCoordinate, IOffsetAddressPackageCoordinate
	{
		/// <summary>
		/// Starts with an empty Offset_Address element and no value.
		/// </summary>
		public OffsetAddressPackageCoordinate()
		{
			String xml = "<Offset_Address/>";
			InitialiseWithXML(xml);
		}

		public OffsetAddressPackageCoordinate(String xml)
		{
			InitialiseWithXML(xml);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an XPathNavigator.</summary>
		/// <param name="navigator">An XPath navigator over the whole of the xidml
		/// that navigates to he node that is to be contained in this object.</param>
		public OffsetAddressPackageCoordinate(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}
			XMLNavigatorHelper navigationSaver = new XMLNavigatorHelper();
			navigationSaver.SaveState(navigator);
			XPathNodeIterator iterator = navigator.Select(".");
			// Only an Offset_Address element is accepted; anything else throws before the object
			// is initialised.
			if (iterator.Count == 0 || iterator.Current.Name != "Offset_Address")
			{
				throw new XidMLProcessingException();
			}
			// Selecting "." can move the navigator, so it is reset before OuterXml is read and
			// reset again before the caller regains it.
			navigationSaver.ResetState(navigator);
			InitialiseWithXML(navigator.OuterXml);
			navigationSaver.ResetState(navigator);
		}
	}
}
