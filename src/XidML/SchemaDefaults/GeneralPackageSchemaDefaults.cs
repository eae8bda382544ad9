using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the default values for the attributes (as defined by the General Package 
	/// Properties enumeration type) in the package element as defined by the XidML 2.0 schema (Version 2.0) 
	/// for General Packages.
	/// </summary>
	internal class GeneralPackageSchemaDefaults
	{
		#region Attribute Defaults
		/// <summary>
		/// This flag is kept as the XML text "No", not as a bool.
		/// </summary>
		internal static string ReferencedToAbsoluteTime { get { return "No"; } }
		/// <summary>
		/// General packages do not place parameters contiguously unless this is set, unlike xNet
		/// packages.
		/// </summary>
		internal static bool PlaceParametersContiguously { get { return false; } }
		#endregion
	}
}
