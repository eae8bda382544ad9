using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for OffsetBytesPackageCoordinate.
	/// </summary>
	class OffsetBytesPackageCoordinate
		: PackageCoordinate, IOffsetBytesPackageCoordinate
	{
		internal OffsetBytesPackageCoordinate()
		{
			String xml = "<Offset_Bytes/>";
			InitialiseWithXML(xml);
		}

		internal OffsetBytesPackageCoordinate(String XML)
		{
			InitialiseWithXML(XML);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an XPathNavigator.</summary>
		/// <param name="navigator">An XPath navigator over the whole of the xidml
		/// that navigates to he node that is to be contained in this object.</param>
		internal OffsetBytesPackageCoordinate(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}
			XMLNavigatorHelper navigationHolder = new XMLNavigatorHelper();
			navigationHolder.SaveState(navigator);
			XPathNodeIterator iterator = navigator.Select(".");
			// Only an Offset_Bytes element is accepted; anything else throws before the object is
			// initialised.
			if (iterator.Count == 0 || iterator.Current.Name != "Offset_Bytes")
			{
				throw new XidMLProcessingException();
			}
			// Selecting "." can move the navigator, so it is reset before OuterXml is read and
			// reset again before the caller regains it.
			navigationHolder.ResetState(navigator);
			InitialiseWithXML(navigator.OuterXml);
			navigationHolder.ResetState(navigator);
		}

		internal OffsetBytesPackageCoordinate(int offset)
		{
			// For example 4 gives "<Offset_Bytes>4</Offset_Bytes>".
			String xml = String.Format("<Offset_Bytes>{0}</Offset_Bytes>",offset);
			InitialiseWithXML(xml);
		}
	}
}
