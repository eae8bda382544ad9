using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// Shared DARv3 handling: data source ID, and a single Source and single Destination element on
    /// each package.
    /// </summary>
    internal abstract class DARv3PackageBase : Package, IDARv3Package
	{
		#region construction

		/// <summary>
		/// Initializes a new instance of the <see cref="DARv3PackageBase"/> class.
		/// </summary>
		/// <param name="version">SupportedXidMLVersion enumeration value.</param>
		internal DARv3PackageBase(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
            //initilise with xml descriptor
            var xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.DARv3CANBus).GetDefaultXML();
            // Derived default constructors load their template again after this one.
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3PackageBase"/> class.
        /// </summary>
        /// <param name="rootElementName">Name of the root element.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3PackageBase(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3PackageBase"/> class.
        /// </summary>
        /// <param name="RootNavigator">The root navigator.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3PackageBase(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3PackageBase"/> class.
        /// </summary>
        /// <param name="xmlFragment">The XML fragment.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3PackageBase(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {

        }

        #endregion
		
		#region interface implementation IDARv3Package

		/// <summary>
		/// Gets or sets the data source ID.
		/// </summary>
		/// <value>
		/// The data source ID.
		/// </value>
		public string DataSourceID
		{
			get
			{
				return GetRootXidMLNode().SelectNodeValue(("./Properties/DataSourceID"));
			}
			set
			{
				var newNode = GetRootXidMLNode().SelectSingleNode(("./Properties/DataSourceID"));
				// A missing DataSourceID node throws here; Update then passes the change to the parent.
				newNode.Value = value;
				Update();
			}
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <returns>Source of component packet.</returns>
		public override IPackageSource Source
		{
			get { return GetSource(); }
		}
        #endregion

        #region Add/Remove sources and destinations

		/// <summary>
		/// Removes the source.
		/// </summary>
		public void RemoveSource()
		{
			if (HasSource == false)
			{
				// Removing a source that is not there throws instead of doing nothing.
				throw new PackageSourceDoesNotExistException();
			}


			GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");

			// Update runs after the node is removed so the parent sees the new XML.
			Update();
		}
		/// <summary>
		/// Removes the destination.
		/// </summary>
		public void RemoveDestination()
		{
			if (GetHasDestination() == false)
			{
				throw new PackageDestinationDoesNotExistException();
			}

			GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
			Update();
		}

		/// <summary>
		/// Adds the source.
		/// </summary>
		/// <returns></returns>
		public IDARv3PackageSource AddSource()
		{
			// Adding a second source throws PackageSourceAlreadyExistsException from the helper.
			return AddSource(IXVIVEL.Common.DataTypes.PackageTypes.DARv3ACQ);
		}
		/// <summary>
		/// Adds the source.
		/// </summary>
		/// <param name="packageType">Type of the package.</param>
		/// <returns></returns>
		internal IDARv3PackageSource AddSource(IXVIVEL.Common.DataTypes.PackageTypes packageType)
		{
			IDARv3PackageSource sourceBase = null;
			// This always passes DARv3ACQ, whatever packageType the caller gives.
			sourceBase = NetworkEndpointHelper.AddSource(GetRootXidMLNode(), IXVIVEL.Common.DataTypes.PackageTypes.DARv3ACQ) as IDARv3PackageSource;
			if (sourceBase != null)
			{
				// Housekeeping wires the new source back to this package so its later edits reach
				// this package.
				DoSourceHousekeeping(sourceBase);
 

			}
			return sourceBase;
		}
		/// <summary>
		/// Adds the destination.
		/// </summary>
		/// <returns></returns>
		public IDARv3PackageDestination AddDestination()
		{
			// Destinations are also created with DARv3ACQ, the same type used for sources.
			return AddDestination(IXVIVEL.Common.DataTypes.PackageTypes.DARv3ACQ);
		}
		/// <summary>
		/// Adds the destination.
		/// </summary>
		/// <param name="packageType">Type of the package.</param>
		/// <returns></returns>
		internal IDARv3PackageDestination AddDestination(IXVIVEL.Common.DataTypes.PackageTypes packageType)
		{
			IDARv3PackageDestination destinationBase = null;
			// This always passes DARv3ACQ, whatever packageType the caller gives.
			destinationBase = NetworkEndpointHelper.AddDestination(GetRootXidMLNode(), IXVIVEL.Common.DataTypes.PackageTypes.DARv3ACQ) as IDARv3PackageDestination;
			if (destinationBase != null)
			{
				DoDestinationHousekeeping(destinationBase);


			}
			return destinationBase;
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <returns>IPackageSource object created</returns>
		protected override IPackageSource GetSource()
		{
			// Each read wraps the current Source node in a new object; the result is null when
			// there is none.
			IPackageSource source = NetworkEndpointHelper.GetSource(GetRootXidMLNode(), "DARv3");
			if (source != null)
			{
				DoSourceHousekeeping(source);
			}
			return source;
		}

		/// <summary>
		/// Gets the destination.
		/// </summary>
		/// <returns>IPackageDestination object created</returns>
		protected override IPackageDestination GetDestination()
		{
			IPackageDestination destination = NetworkEndpointHelper.GetDestination(GetRootXidMLNode(), "DARv3");
			if (destination != null)
			{
				DoDestinationHousekeeping(destination);
			}
			return destination;
		}

        /// <summary>
        /// Performs the source housekeeping.
        /// </summary>
        /// <param name="source">The source.</param>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            var sourceBase = source as DARv3PackageSource;
            if (sourceBase != null)
            {
                sourceBase.StoreParentComponent(this);

                // The delegate lets the source object send its edits back to this package.
                sourceBase.UpdateDelegate = new SourceUpdateDelegate(UpdateSourceDelegate);
            }
        }
        #endregion

		/// <summary>
		/// Performs the destination housekeeping.
		/// </summary>
		/// <param name="destination">The destination.</param>
		private void DoDestinationHousekeeping(IPackageDestination destination)
		{
			var destinationBase = destination as DARv3PackageDestination;
			if (destinationBase != null)
			{
				destinationBase.StoreParentComponent(this);
				// The delegate lets the destination object send its edits back to this package.
				destinationBase.UpdateDelegate = new DestinationUpdateDelegate(UpdateDestinationDelegate);
			}
		}
	}
}
