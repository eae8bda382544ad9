/*
 * Holds a Destination element as an endpoint object and reports edits to its owning package
 * through a delegate. The navigator and node constructors accept only an element named
 * Destination. They initialise from its OuterXml and then return the navigator to its saved
 * position.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	// ====================================================
	// Destination Chapter 10 PCME
	// ====================================================

	internal class Chapter10PackageDestination : PacketLocation,
	                                             IChapter10PackageDestination
	{
		/// <summary>
		/// Null until the owning package's housekeeping assigns it; while it is null, Update does
		/// nothing.
		/// </summary>
		internal Package.DestinationUpdateDelegate mDestinationUpdateDelegate = null;

		internal Chapter10PackageDestination()
		{
			string aXML = "<Destination>";
			aXML += "</Destination>";
			InitialiseWithXML(aXML);
		}

		internal Chapter10PackageDestination(string xml)
		{
			InitialiseWithXML(xml);
		}

		internal Chapter10PackageDestination(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			var helper = new XMLNavigatorHelper();
			// Saving the position before reading lets ResetState return the caller's navigator to
			// where it was once OuterXml has been read.
			helper.SaveState(navigator);

			if (navigator.Name != "Destination")
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InstalledUICulture, "Not a 'Destination' element"));
			}
			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		internal Chapter10PackageDestination(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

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
		/// Passes this endpoint to the owner's delegate. A destination with no owner keeps its
		/// changes local.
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
