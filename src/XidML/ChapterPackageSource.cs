/*
 * Holds a Source element as an endpoint object whose changes reach the owning package only through
 * a delegate. The navigator and node constructors accept only an element named Source. They
 * initialise from its OuterXml and then return the navigator to its saved position.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	// ====================================================
	// Source Chapter 10 PCME
	// ====================================================

	internal class ChapterPackageSource : PacketLocation,
	                                      IChapter10PackageSource
	{
		/// <summary>
		/// Stays null until package housekeeping assigns UpdateSourceDelegate; until then, Update
		/// does nothing.
		/// </summary>
		internal Package.SourceUpdateDelegate mSourceUpdateDelegate = null;

		/// <summary>
		/// Defaults come from the package source descriptor for IRIG106Ch10, not an empty element
		/// as for the destination.
		/// </summary>
		internal ChapterPackageSource()
		{
			string defaults =
				XidMLObject.mXidMLDescriptor.GetPackagePartDescriptor().GetPackageSourceDescriptor(
				PackageTypes.IRIG106Ch10).GetDefaultXML();
			InitialiseWithXML(defaults);
		}

		internal ChapterPackageSource(string xml)
		{
			InitialiseWithXML(xml);
		}

		internal ChapterPackageSource(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			// The state is saved before OuterXml is read, so ResetState can return the caller's
			// navigator to its earlier position.
			var helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);

			if (navigator.Name != "Source")
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InstalledUICulture, "Not a 'Source' element"));
			}
			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		internal ChapterPackageSource(IXidMLNode rootXidMLNode)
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
			if (aNavigator.Name != "Source")
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InstalledUICulture, "Not a 'source' element"));
			}
			InitialiseWithXML(aNavigator.OuterXml);
			helper.ResetState(aNavigator);
		}

		internal Package.SourceUpdateDelegate UpdateDelegate
		{
			get { return mSourceUpdateDelegate; }
			set { mSourceUpdateDelegate = value; }
		}

		/// <summary>
		/// Passes this endpoint to the owner's delegate. A source with no owner keeps its changes
		/// local.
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
