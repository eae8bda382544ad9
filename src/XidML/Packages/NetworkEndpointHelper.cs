using System;
using IXVIVEL.Common.DataTypes;
using System.Globalization;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// Adds and reads the single Source and Destination elements of a package, keeping them in
    /// schema order after Properties.
    /// </summary>
    internal static class NetworkEndpointHelper
    {
        /// <summary>
        /// Adds the source.
        /// </summary>
        /// <param name="endpointNode">The endpoint node.</param>
        /// <param name="type">The type.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        /// <returns>IPackageSource object created</returns>
        /// <exception cref="System.ArgumentNullException">'endpointNode' argument expected</exception>
        /// <exception cref="PackageSourceAlreadyExistsException">Source cannot be added due to existing sources</exception>
        internal static IPackageSource AddSource(IXidMLNode endpointNode, PackageTypes type, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (endpointNode == null)
            {
                throw new ArgumentNullException(("'endpointNode' argument expected"));
            }

            //create new instance of header
            var interfaceManager = new Builder.XidMLInterfaceManager(version);
            // The new part is created before the duplicate check, so a failed add still builds and
            // then drops one.
            var source = interfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(type);

			// append new header to source of event packet
			var addToThisNode = ((XidMLObject)source).GetRootXidMLNode();

            var destinationNode = endpointNode.SelectSingleNode("./Source");

			// Only one Source element is allowed on a package.
			if (endpointNode.NodeExists("./Source"))
			{
				throw new PackageSourceAlreadyExistsException(
					 String.Format(CultureInfo.InvariantCulture, "'Source' nodes already exists"));
			}
			var mMarker = endpointNode.SelectSingleNode("./Properties");
			// Source goes straight after Properties; the package must have a Properties element or
			// this throws.
			mMarker.InsertAfter(addToThisNode);

            return source;

        }

        /// <summary>
        /// Adds the destination.
        /// </summary>
        /// <param name="endpointNode">The endpoint node.</param>
        /// <param name="type">The type.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        /// <returns>IPacckageDestination object created</returns>
        /// <exception cref="System.ArgumentNullException">'endpointNode' argument expected</exception>
        /// <exception cref="PackageDestinationAlreadyExistsException">destination cannot be added due to existing destinations</exception>
        internal static IPackageDestination AddDestination(IXidMLNode endpointNode, PackageTypes type, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            if (endpointNode == null)
            {
                throw new ArgumentNullException(("'endpointNode' argument expected"));
            }

            //create new instance of endpoint
            var interfaceManager = new Builder.XidMLInterfaceManager(version);
            var packageDestination = interfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(type);

			// append new header to source of event packet
            var addToThisNode = ((XidMLObject)packageDestination).GetRootXidMLNode();
            
            var destinationNode = endpointNode.SelectSingleNode("./Destination");


			// Only one Destination element is allowed on a package.
			if (endpointNode.NodeExists("./Destination"))
			{
				throw new PackageDestinationAlreadyExistsException(
					 String.Format(CultureInfo.InvariantCulture, "'Destination' nodes already exists"));
			}


			// The order tried is after Source, then before Content, then at the end, so the
			// element order stays valid.
			var mMarker = endpointNode.SelectSingleNode("./Source");
			// Add after source if exists
			if (mMarker != null)
			{
				mMarker.InsertAfter(addToThisNode);
			}
			else
			{
				// not found now try for insert before "./Content"
				var mMarker2 = endpointNode.SelectSingleNode("./Content");
				if (mMarker2 != null)
				{
					mMarker2.InsertBefore(addToThisNode);
				}
				else
				{
					//if "./Content" doesn't exist then just add after properties so remains valid
					endpointNode.AppendChild(addToThisNode);
				}
			}
			// Returns the created destination.
			return packageDestination;

        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <param name="endpointNode">The endpoint node.</param>
        /// <param name="packageType">Type of the package.</param>
        /// <returns>IPackagerSource onject created</returns>
        /// <exception cref="System.ArgumentNullException">'endpointNode' argument expected
        /// or
        /// 'packageType' null or empty</exception>
        internal static IPackageSource GetSource(IXidMLNode endpointNode, string packageType)
        {
            if (endpointNode == null)
            {
                throw new ArgumentNullException(("'endpointNode' argument expected"));
            }

            if (String.IsNullOrEmpty(packageType))
            {
                throw new ArgumentNullException("'packageType' null or empty");
            }
            
            IPackageSource FtiComponent = null;

			var newNavigator = endpointNode.SelectSingleNode("./Source");
			if (newNavigator != null)
            {
				// The packageType text selects which source wrapper the factory builds over the
				// node.
				FtiComponent = PackagePartFactory.CreateSource(packageType, newNavigator);
            }


            return FtiComponent;
        }

        /// <summary>
        /// Gets the destination.
        /// </summary>
        /// <param name="endpointNode">The endpoint node.</param>
        /// <param name="packageType">Type of the package.</param>
        /// <returns>IPackageDestination object created</returns>
        /// <exception cref="System.ArgumentNullException">'endpointNode' argument expected
        /// or
        /// 'packageType' null or empty</exception>
        internal static IPackageDestination GetDestination(IXidMLNode endpointNode, string packageType)
        {
            if (endpointNode == null)
            {
                throw new ArgumentNullException(("'endpointNode' argument expected"));
            }

            if (String.IsNullOrEmpty(packageType))
            {
                throw new ArgumentNullException("'packageType' null or empty");
            }

            IPackageDestination FtiComponent = null;

			var newNavigator = endpointNode.SelectSingleNode("./Destination");

			if (newNavigator != null)
            {
				// The packageType text selects which destination wrapper the factory builds over
				// the node.
				FtiComponent = PackagePartFactory.CreateDestination(packageType, newNavigator);
            }

            return FtiComponent;
        }

    }//end class NetworkEndpointHelper
} //end namespace IXVIVEL.XidML.Packages
