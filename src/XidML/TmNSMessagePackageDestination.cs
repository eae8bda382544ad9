using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Describes the package destination
	/// </summary>
	internal class TmNSMessagePackageDestination : WildcardPacketLocation, ITmNSMessagePackageDestination
	{
		#region fields

		/// <summary>
		/// Called by Update so the owning package can copy this Destination back into its own XML.
		/// </summary>
		internal Package.DestinationUpdateDelegate mDestinationUpdateDelegate = null;

		#endregion

		#region construction

		/// <summary>
		/// Initializes a new instance of the <see cref="TmNSMessagePackageDestination"/> class.
		/// </summary>
		internal TmNSMessagePackageDestination()
		{
			// A new destination starts as an empty Destination element.
			string xml = "<Destination>";
			xml += "</Destination>";

			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TmNSMessagePackageDestination"/> class.
		/// </summary>
		/// <param name="xml">The XML.</param>
		internal TmNSMessagePackageDestination(String xml)
		{
			InitialiseWithXML(xml);
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="TmNSMessagePackageDestination"/> class.
		/// </summary>
		/// <param name="navigator">The navigator.</param>
		/// <exception cref="ArgumentNullException">navigator</exception>
		internal TmNSMessagePackageDestination(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}

			XMLNavigatorHelper helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);
			// Only a Destination element is accepted; the navigator's position is restored
			// afterwards.
			if (navigator.Name != "Destination")
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Destination' element"));
			}
			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TmNSMessagePackageDestination"/> class.
		/// </summary>
		/// <param name="rootXidMLNode">The root XidML node.</param>
		internal TmNSMessagePackageDestination(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new ArgumentNullException("rootXidMLNode");
			}

			// Works only for a XidMLNode, since its root navigator is read directly.
			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			XMLNavigatorHelper helper = new XMLNavigatorHelper();
			helper.SaveState(navigator);
			if (navigator.Name != "Destination")
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Destination' element"));
			}
			InitialiseWithXML(navigator.OuterXml);
			helper.ResetState(navigator);
		}

		#endregion

		#region update delegate

		/// <summary>
		/// Gets or Sets the update delegate.
		/// </summary>
		/// <returns></returns>
		internal Package.DestinationUpdateDelegate UpdateDelegate
		{
			get { return mDestinationUpdateDelegate; }
			set { mDestinationUpdateDelegate = value; }
		}

		/// <summary>
		/// Updates this instance.
		/// </summary>
		internal override void Update()
		{
			if (UpdateDelegate != null)
			{
				UpdateDelegate(this);
			}
		}

		#endregion
	}
}
