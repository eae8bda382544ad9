using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Summary description for OffsetBitsPackageCoordinate.
	/// </summary>
	class OffsetBitsPackageCoordinate
		: PackageCoordinate, IOffsetBitsPackageCoordinate
	{
		/// <summary>
		/// Constructs an offset in bits with a zero default 
		/// </summary>
		public OffsetBitsPackageCoordinate()
		{
 			string xml = "<Offset_Bits/>";
			InitialiseWithXML(xml);           
		}

		/// <summary>
		/// Writes the offset as element text, for example 12 gives
		/// "&lt;Offset_Bits&gt;12&lt;/Offset_Bits&gt;".
		/// </summary>
		public OffsetBitsPackageCoordinate(int offset)
		{
			string xml = string.Format("<Offset_Bits>{0}</Offset_Bits>",offset);
			InitialiseWithXML(xml);  
		}

		public OffsetBitsPackageCoordinate(String XML)
		{
			InitialiseWithXML(XML);
		}

		/// <summary>This constructor is for internal use only. It builds the object
		/// from an XPathNavigator.</summary>
		/// <param name="navigator">An XPath navigator over the whole of the xidml
		/// that navigates to he node that is to be contained in this object.</param>
		public OffsetBitsPackageCoordinate(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}
			XMLNavigatorHelper navigationSaver = new XMLNavigatorHelper();
			navigationSaver.SaveState(navigator);
			XPathNodeIterator iterator = navigator.Select(".");
			// Only an Offset_Bits element is accepted; anything else throws before the object is
			// initialised.
			if (iterator.Count == 0 || iterator.Current.Name != "Offset_Bits")
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not an 'Offset_Bits' element"));
			}
			// Selecting "." can move the navigator, so it is reset before OuterXml is read and
			// reset again before the caller regains it.
			navigationSaver.ResetState(navigator);
			InitialiseWithXML(navigator.OuterXml);
			navigationSaver.ResetState(navigator);
		}

		///<summary>This constructor is for internal use only. It builds the object
		/// from an IRootXidMLNode.</summary>
		/// <param name="rootXidMLNode">The root XidML node around which this object
		/// is wrapped.</param>
		internal OffsetBitsPackageCoordinate(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}
			// The node must be an XidMLNode; its root navigator must be on an Offset_Bits element,
			// and its position is restored afterwards.
			XPathNavigator workNavigator = (rootXidMLNode as XidMLNode).RootNavigator;
			XMLNavigatorHelper navigationResetter = new XMLNavigatorHelper();
			navigationResetter.SaveState(workNavigator);
			if (workNavigator == null || workNavigator.Name != "Offset_Bits")
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not an 'Offset_Bits' element"));
			}
			InitialiseWithXML(workNavigator.OuterXml);

			navigationResetter.ResetState(workNavigator);
		}
	}
}
