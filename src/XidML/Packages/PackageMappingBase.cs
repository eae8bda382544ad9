using System;
using System.Collections.Generic;
using System.Xml.XPath;

using static IXVIVEL.XidML.Package;


namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Abstraction for PackageMappings which is used to consolidate functionality
	/// that is common for different types of mapping.
	/// </summary>
	internal abstract class PackageMappingBase : XidMLObject
	{
		#region Protected members
		/// <summary>
		/// Delegate used to notify parent collection for updates to contents.
		/// </summary>
		internal PackageMappingUpdateDelegate mPackageMappingUpdateDelegate = null;
		protected Builder.XidMLInterfaceManager mInterfaceManager;
		#endregion

		/// <summary>
		/// Contructor
		/// </summary>
		protected PackageMappingBase()
			: base()
		{
		}

		#region Public Methods

		public virtual IList<IPackageContentLocation> Locations
		{
			get
			{
				return GetLocations();
			}
		}

		/// <summary>
		/// Returns a collection of the package content locations of this mapping
		/// </summary>
		/// <returns></returns>
		public virtual IList<IPackageContentLocation> GetLocations()
		{
			IList<IPackageContentLocation> locations = new List<IPackageContentLocation>();

			XPathNavigator navigator = GetXPathNavigator();

			//Store the current state, to make sure we don't move the 
			//navigator's current node to some other location.
			XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
			helper.SaveState(navigator);

			// This path is relative, so only direct Location children of the current node are
			// read.
			XPathNodeIterator iterator = navigator.Select("./Location");

			if (iterator != null)
			{
				while (iterator.MoveNext())
				{
					XidMLNode locationNode = new XidMLNode(iterator.Current);
					// The base factory returns null, so without a subclass override this list is
					// filled with null entries.
					locations.Add(CreatePackageLocationUsingLocationNode(locationNode));
				}
			}

			//Move our navigator back to our original state.
			helper.ResetState(navigator);

			return locations;
		}
		#endregion


		/// <summary>
		/// Factory method to be implemented by sub-classes.
		/// </summary>
		/// <param name="packageLocation">Node used to construct the IPackageLocation</param>
		/// <returns></returns>
		protected virtual IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			return null;
		}

		/// <summary>
		/// Returns an xpath function for the specified package location (e.g. [@coordinate="value"]).
		/// </summary>
		/// <param name="location"></param>
		/// <returns></returns>
		protected virtual string GetLocationSpecificXPath(IPackageContentLocation location)
		{
			string xpath = "";
			foreach (IPackageCoordinate coordinate in location.Coordinates.Values)
			{
				// Each coordinate adds one predicate, so a location with two coordinates gives a
				// string such as [A="1"][B="2"]. The value is inserted without escaping.
				xpath += String.Format("[{0}=\"{1}\"]", coordinate.Name, coordinate.Value);
			}
			return xpath;
		}

		/// <summary>
		/// Does a location exist in this mapping? A Location element matches when it has every
		/// coordinate of the given location with the same value.
		/// </summary>
		/// <param name="location">The location.</param>
		public virtual bool LocationExists(IPackageContentLocation location)
		{
			if (location == null) throw new ArgumentNullException("location");
			string xpath = "./Location" + GetLocationSpecificXPath(location);
			return GetRootXidMLNode().NodeExists(xpath);
		}

		internal PackageMappingUpdateDelegate UpdateDelegate
		{
			get
			{
				return mPackageMappingUpdateDelegate;
			}
			set
			{
				mPackageMappingUpdateDelegate = value;
			}
		}
	}
}
