/*
 * Holds a Destination element for a DARv3 package and forwards its edits to the owner through a
 * delegate. The navigator and node constructors check that the element is named Destination,
 * initialise from its OuterXml, and then return the navigator to its saved position.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	// ====================================================
	// Destination DARv3
	// ====================================================

	internal class DARv3PackageDestination : PacketLocation,
	                                         IDARv3PackageDestination
	{
		/// <summary>
		/// Null until the owning package's housekeeping assigns it, so until then Update does
		/// nothing.
		/// </summary>
		internal Package.DestinationUpdateDelegate mDestinationUpdateDelegate = null;

		internal DARv3PackageDestination()
		{
			var defaults = "<Destination>";
			defaults += "</Destination>";
			InitialiseWithXML(defaults);
		}

		internal DARv3PackageDestination(string xml)
		{
			InitialiseWithXML(xml);
		}

		internal DARv3PackageDestination(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			var helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);

			if (navigator.Name != "Destination")
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InstalledUICulture, "Not a 'Destination' element"));
			}
			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		internal DARv3PackageDestination(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			// The node must be an XidMLNode, because RootNavigator is read from the as-cast result
			// without a null check.
			var aNavigator = (rootXidMLNode as XidMLNode).RootNavigator;
			var helper = new XMLNavigatorHelper();

			helper.SaveState(aNavigator);
			if (aNavigator.Name != "Destination")
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InstalledUICulture, "Not a 'Destination' element"));
			}
			InitialiseWithXML(aNavigator.OuterXml);
			helper.ResetState(aNavigator);
		}

		internal Package.DestinationUpdateDelegate UpdateDelegate
		{
			get { return mDestinationUpdateDelegate; }
			set { mDestinationUpdateDelegate = value; }
		}

		/// <summary>
		/// Hands this endpoint to the delegate when one is set; otherwise the change stays local.
		/// </summary>
		internal override void Update()
		{
			if (UpdateDelegate != null)
			{
				UpdateDelegate(this);
			}
		}
	}
}
