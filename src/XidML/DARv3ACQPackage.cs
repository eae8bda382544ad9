/*
 * Loads default XML from the DARv3ACQ descriptor, exposes DataSourceID from its Properties, and
 * manages one DARv3 source and destination. Endpoints are created or looked up through
 * NetworkEndpointHelper. Each is then given this package as parent and one of its update
 * delegates, so edits made on an endpoint flow back here. Setters and removals change the package
 * XML and then call Update to pass the change on.
 */
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Starts from the IRIG106Ch10PCMFormat1 default XML, while its endpoints are DARv3 types.
	/// </summary>
	internal class DARv3ACQPackage : IRIG106Chp4Package,
	                                 IDARv3ACQPackage
	{
		/// <summary>
		/// Only this constructor loads the DARv3ACQ defaults. The others take their XML from the
		/// caller, so Properties/DataSourceID exists only if that XML holds it.
		/// </summary>
		internal DARv3ACQPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			string defaults =
				XidMLObject.mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.DARv3ACQ).GetDefaultXML();
			InitialiseWithXML(defaults);
		}

		internal DARv3ACQPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) :
			base(rootElementName, componentName, version)
		{
		}

		internal DARv3ACQPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) :
			base(RootNavigator, version)
		{
		}

		internal DARv3ACQPackage(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) :
			base(xmlFragment, version)
		{
		}

		public string DataSourceID
		{
			get { return GetDataSourceID(); }
			set { SetDataSourceID(value); }
		}

		new public IDARv3PackageDestination AddDestination()
		{
			return AddDestination(PackageTypes.DARv3ACQ);
		}

		/// <summary>
		/// Throws when there is no source; otherwise it removes only the first ./Source child and
		/// calls Update.
		/// </summary>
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

		/// <summary>
		/// Overrides Source to return GetSource's result, which is looked up and wired up again on
		/// every access.
		/// </summary>
		public override IPackageSource Source
		{
			get
			{
				return GetSource();
			}
		}

		new public IDARv3PackageSource AddSource()
		{
			return AddSource(PackageTypes.DARv3ACQ);
		}

		/// <summary>
		/// The packageType argument is ignored; DARv3ACQ is always used.
		/// </summary>
		internal IDARv3PackageSource AddSource(PackageTypes packageType)
		{
			var source = IXVIVEL.XidML.Packages.NetworkEndpointHelper.AddSource(
				GetRootXidMLNode(), PackageTypes.DARv3ACQ, SupportedXidMLVersions.V3_0_0) as IDARv3PackageSource;
			if (source != null)
			{
				DoSourceHousekeeping(source);
			}
			return source;
		}

		/// <summary>
		/// As with AddSource, the endpoint type is always DARv3ACQ for XidML 3.0.0. A result that
		/// does not implement IDARv3PackageDestination becomes null and skips housekeeping.
		/// </summary>
		internal IDARv3PackageDestination AddDestination(PackageTypes packageType)
		{
			var destination = IXVIVEL.XidML.Packages.NetworkEndpointHelper.AddDestination(
				GetRootXidMLNode(), PackageTypes.DARv3ACQ, SupportedXidMLVersions.V3_0_0) as IDARv3PackageDestination;
			if (destination != null)
			{
				DoDestinationHousekeeping(destination);
			}
			return destination;
		}

		protected override IPackageSource GetSource()
		{
			var source = IXVIVEL.XidML.Packages.NetworkEndpointHelper.GetSource(GetRootXidMLNode(), "DARv3");
			if (source != null)
			{
				DoSourceHousekeeping(source);
			}
			return source;
		}

		protected override IPackageDestination GetDestination()
		{
			var destination = IXVIVEL.XidML.Packages.NetworkEndpointHelper.GetDestination(GetRootXidMLNode(), "DARv3");
			if (destination != null)
			{
				DoDestinationHousekeeping(destination);
			}
			return destination;
		}

		/// <summary>
		/// The endpoint must be a DARv3PackageSource, because the as-cast result is used without a
		/// null check. The stored parent and delegate let its Update reach this package.
		/// </summary>
		private void DoSourceHousekeeping(IPackageSource source)
		{
			(source as DARv3PackageSource).StoreParentComponent(this);
			(source as DARv3PackageSource).UpdateDelegate = UpdateSourceDelegate;
		}

		private void DoDestinationHousekeeping(IPackageDestination destination)
		{
			(destination as DARv3PackageDestination).StoreParentComponent(this);
			(destination as DARv3PackageDestination).UpdateDelegate = UpdateDestinationDelegate;
		}

		/// <summary>
		/// Reads Properties/DataSourceID from the package XML itself, not through the separate
		/// properties class.
		/// </summary>
		private string GetDataSourceID()
		{
			var r = GetRootXidMLNode();
			var dataSourceID = r.SelectNodeValue("./Properties/DataSourceID");
			return dataSourceID;
		}

		/// <summary>
		/// The element must already exist; it is never created, and when it is missing the
		/// exception is thrown before any write or Update.
		/// </summary>
		private void SetDataSourceID(string value)
		{
			var r = GetRootXidMLNode();
			var n = r.SelectSingleNode("./Properties/DataSourceID");
			if (n == null)
			{
				throw new XidMLProcessingException(
					string.Format(CultureInfo.InvariantCulture, "'DataSourceID' element expected"));
			}
			n.Value = value;
			Update();
		}
	}
}
