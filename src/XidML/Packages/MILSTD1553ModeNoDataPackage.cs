/*
 * Declares a MILSTD1553Package subtype that carries no parameter content. CanAddContent reports
 * false, and every content override here throws UnsupportedOperationException with the same
 * message instead of touching the XML. That covers adding, creating, looking up, renaming,
 * locating and removing parameters, references and fill values. Callers should check CanAddContent
 * first, since even the Try methods throw rather than return false.
 */
using System.Collections.Generic;
using System.Globalization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553ModeNoDataPackage.
	/// </summary>
	internal class MILSTD1553ModeNoDataPackage : MILSTD1553Package, IMILSTD1553ModeNoDataPackage
	{
		#region Constructors

        public MILSTD1553ModeNoDataPackage() : base(SupportedXidMLVersions.V3_0_0)
        {}

        /// <summary>
        /// Only this public constructor lets the caller choose a version, and it defaults to
        /// V3_0_0.
        /// </summary>
        public MILSTD1553ModeNoDataPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}

        /// <summary>
        /// The internal navigator and fragment constructors both fix the version at V3_0_0.
        /// </summary>
        internal MILSTD1553ModeNoDataPackage(System.Xml.XPath.XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)

	    {}

        internal MILSTD1553ModeNoDataPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
	    {}

        /// <summary>
        /// Reports false so that callers can tell, before calling them, that the content operations
        /// below will throw.
        /// </summary>
        public override bool CanAddContent
        {
            get { return false; }
        }

		#region Private Content Functions

		/// <summary>
		/// Both AddParameter overloads, for one location or a list, throw before examining their
		/// arguments, so a null parameter or location gives this same exception rather than an
		/// argument error.
		/// </summary>
		public override void AddParameter(IParameter parameter, IPackageContentLocation location)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		public override void AddParameter(IParameter parameter, IList<IPackageContentLocation> locations)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// Adding by name is refused just like adding by object, and nothing is appended to the
		/// package.
		/// </summary>
		public override void AddParameterReference(string parameterName, IPackageContentLocation location)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		public override void AddParameterReference(string parameterName, IList<IPackageContentLocation> locations)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		/// <summary>
		/// The whole collection is refused and no reference in it is added, so there is no partial
		/// result to undo.
		/// </summary>
		public override void AddMultipleParameterReferences(IParameterLocationCollection parameterLocations)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// No parameter is created, so nothing is left behind for the caller to clean up after the
		/// exception.
		/// </summary>
		public override IParameter CreateAndAddParameter(string parameterName, IPackageContentLocation location)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		public override IParameter CreateAndAddParameter(string parameterName, IList<IPackageContentLocation> locations)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// Fill values are refused as well, whatever the value string or locations.
		/// </summary>
		public override void AddFillValue(string value, IList<IPackageContentLocation> locations)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		public override void RemoveParameterInstance(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// Unlike usual Try methods, this one throws instead of returning false, so a caller
		/// expecting a bool must catch UnsupportedOperationException.
		/// </summary>
		public override bool TryRemoveParameterInstance(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// Throws for any collection, including an empty one, rather than returning a result.
		/// </summary>
		public override bool TryRemoveMultipleParameterInstances(ICollection<string> parameterNames)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		/// <summary>
		/// Reference removal fails the same way as instance removal, for the plain and Try forms
		/// alike.
		/// </summary>
		public override void RemoveParameterReference(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		public override bool TryRemoveParameterReference(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
	
		public override bool TryRemoveMultipleParameterReferences(ICollection<string> parameters)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// The lookup throws for every name instead of returning null for an absent parameter.
		/// </summary>
		public override IParameter GetParameter(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		
		/// <summary>
		/// Mapping lookups are refused the same way as parameter lookups.
		/// </summary>
		public override IPackageParameterMapping GetParameterMapping(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		/// <summary>
		/// Renaming throws even when oldName and newName are equal.
		/// </summary>
		public override void RenameParameterReference(string oldName, string newName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

		/// <summary>
		/// No location is added and nothing is returned; the exception is the only outcome.
		/// </summary>
		public override IPackageContentLocation AddLocationToParameter(string parameterName, IPackageContentLocation location)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}

        /// <summary>
        /// Throws instead of returning an empty list, so callers that iterate the result must check
        /// CanAddContent first.
        /// </summary>
        public override IList<IPackageContentLocation> GetParameterLocations(string parameterName)
		{
			throw new UnsupportedOperationException(string.Format(CultureInfo.InvariantCulture, "This operation is unsupported on packages of type 'MIL-STD-1553 Mode No Data'"));
		}
		#endregion
		#endregion
	}
}
