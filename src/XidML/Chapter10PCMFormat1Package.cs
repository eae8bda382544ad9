/*
 * Reads default package XML, exposes the DataType and SizeInBytes values stored in it, and manages
 * one Chapter 10 source and destination endpoint. Endpoints are created or looked up through
 * NetworkEndpointHelper. Each endpoint then gets this package as its parent and one of its update
 * delegates, so edits made on the endpoint reach this package. Every setter and removal first
 * changes the package XML and then calls Update to pass the change on. DataType is kept under
 * Format/BitStream and SizeInBytes under Format/Block.
 */
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	internal class Chapter10PCMFormat1Package : IRIG106Chp4Package,
	                                            IChapter10PCMFormat1Package
	{
		/// <summary>
		/// Loads the default XML registered for PackageTypes.IRIG106Ch10PCMFormat1, so a new
		/// package already holds the Format elements that the DataType and SizeInBytes setters
		/// require.
		/// </summary>
		internal Chapter10PCMFormat1Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			string defaults =
				XidMLObject.mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.IRIG106Ch10PCMFormat1).GetDefaultXML();
			InitialiseWithXML(defaults);
		}

		/// <summary>
		/// This and the next two constructors pass straight to the base class and load no defaults,
		/// so the Format elements exist only if the supplied XML or navigator already holds them.
		/// </summary>
		internal Chapter10PCMFormat1Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(rootElementName, componentName, version)
		{
		}

		internal Chapter10PCMFormat1Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}

		internal Chapter10PCMFormat1Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{
		}

		public string DataType
		{
			get { return GetDataType(); }
			set { SetDataType(value); }
		}

		public int SizeInBytes
		{
			get { return GetSizeInBytes(); }
			set { SetSizeInBytes(value); }
		}

		/// <summary>
		/// Hides the base AddSource so callers get the Chapter 10 source interface. It returns null
		/// when the created endpoint does not implement that interface.
		/// </summary>
		public new IChapter10PackageSource AddSource()
		{
			return AddSource(PackageTypes.IRIG106Ch10PCMFormat1);
		}

		/// <summary>
		/// The packageType argument is ignored; the endpoint is always created as IRIG106Ch10PCMFormat1.
		/// </summary>
		internal IChapter10PackageSource AddSource(PackageTypes packageType)
		{
			var source = IXVIVEL.XidML.Packages.NetworkEndpointHelper.AddSource(
				GetRootXidMLNode(), PackageTypes.IRIG106Ch10PCMFormat1, SupportedXidMLVersions.V3_0_0) as IChapter10PackageSource;
			if (source != null)
			{
				DoSourceHousekeeping(source);
			}
			return source;
		}

		public new IChapter10PackageDestination AddDestination()
		{
			return AddDestination(PackageTypes.IRIG106Ch10PCMFormat1);
		}

		/// <summary>
		/// As with AddSource, the packageType argument is not used: the destination is always
		/// created as IRIG106Ch10PCMFormat1 for XidML 3.0.0. If the result is not an
		/// IChapter10PackageDestination, the as-cast gives null and housekeeping is skipped.
		/// </summary>
		internal IChapter10PackageDestination AddDestination(PackageTypes packageType)
		{
			var destination = IXVIVEL.XidML.Packages.NetworkEndpointHelper.AddDestination(
				GetRootXidMLNode(), PackageTypes.IRIG106Ch10PCMFormat1, SupportedXidMLVersions.V3_0_0) as IChapter10PackageDestination;
			if (destination != null)
			{
				DoDestinationHousekeeping(destination);
			}
			return destination;
		}

		/// <summary>
		/// Throws when there is no destination instead of doing nothing. Otherwise it removes only
		/// the first ./Destination child and calls Update.
		/// </summary>
		new public void RemoveDestination()
		{
			if (!this.HasDestination)
			{
				throw new PackageDestinationDoesNotExistException();
			}

			var n = GetRootXidMLNode();
			n.RemoveFirstMatchingNodeAtXPath("./Destination");

			// Housekeeping and notification
			Update();
		}

		new public void RemoveSource()
		{
			if (!this.HasSource)
			{
				throw new PackageSourceDoesNotExistException();
			}
			var n = GetRootXidMLNode();
			n.RemoveFirstMatchingNodeAtXPath("./Source");

			// Housekeeping and notification
			Update();
		}

		/// <summary>
		/// Looks the source up again on every call and wires it up each time, so every returned
		/// object reports its edits back to this package.
		/// </summary>
		protected override IPackageSource GetSource()
		{
			var source = IXVIVEL.XidML.Packages.NetworkEndpointHelper.GetSource(GetRootXidMLNode(), "IRIG-106-Ch-10");
			if (source != null)
			{
				DoSourceHousekeeping(source);
			}
			return source;
		}

		protected override IPackageDestination GetDestination()
		{
			var destination = IXVIVEL.XidML.Packages.NetworkEndpointHelper.GetDestination(GetRootXidMLNode(), "IRIG-106-Ch-10");
			if (destination != null)
			{
				DoDestinationHousekeeping(destination);
			}
			return destination;
		}

		/// <summary>
		/// Makes this package the endpoint's parent and hooks in UpdateSourceDelegate, so the
		/// endpoint's Update reaches this package. The endpoint must be a ChapterPackageSource,
		/// because the as-cast result is used without a null check.
		/// </summary>
		private void DoSourceHousekeeping(IPackageSource source)
		{
			(source as ChapterPackageSource).StoreParentComponent(this);
			(source as ChapterPackageSource).UpdateDelegate = UpdateSourceDelegate;
		}

		private void DoDestinationHousekeeping(IPackageDestination destination)
		{
			(destination as Chapter10PackageDestination).StoreParentComponent(this);
			(destination as Chapter10PackageDestination).UpdateDelegate = UpdateDestinationDelegate;
		}

		/// <summary>
		/// Returns the BitStream format subtype, which matches the Properties/Format/BitStream
		/// element that DataType is read from.
		/// </summary>
		protected override string GetSubtype()
		{
			return "BitStream";
		}

		private string GetDataType()
		{
			var r = GetRootXidMLNode();
			var value = r.SelectNodeValue("./Properties/Format/BitStream/DataType");
			return value;
		}

		/// <summary>
		/// The DataType element must already exist, or XidMLProcessingException is thrown; this
		/// method never creates it.
		/// </summary>
		private void SetDataType(string value)
		{
			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./Properties/Format/BitStream/DataType");
			if (n == null)
			{
				throw new XidMLProcessingException(
						string.Format(CultureInfo.InvariantCulture, "'DataType' element expected"));
			}
			n.Value = value;
			Update();
		}

		/// <summary>
		/// SizeInBytes lives under Format/Block, not Format/BitStream, and the element must already
		/// exist. For example, 256 is written as the text 256 and Update then passes it on.
		/// </summary>
		private void SetSizeInBytes(int value)
		{
			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./Properties/Format/Block/SizeInBytes");
			if (n == null)
			{
				throw new XidMLProcessingException(
						string.Format(CultureInfo.InvariantCulture, "'SizeInBytes' element expected"));
			}
			n.Value = value.ToString();
			Update();
		}

		/// <summary>
		/// int.Parse throws on empty or non-numeric text, so a malformed SizeInBytes raises a
		/// FormatException rather than returning a default.
		/// </summary>
		private int GetSizeInBytes()
		{
			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./Properties/Format/Block/SizeInBytes");
			if (n == null)
			{
				throw new XidMLProcessingException(
						string.Format(CultureInfo.InvariantCulture, "'SizeInBytes' element expected"));
			}
			var aSizeInBytes = int.Parse(n.Value);
			return aSizeInBytes;
		}
	}
}
