namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the default values for the attributes (as defined by the xNet Package 
	/// Properties enumeration type) in the package element as defined by the XidML 2.0 schema (Version 2.0) 
	/// for xNet Packages.
	/// </summary>
	internal class xNetPackageSchemaDefaults
	{
		#region Attribute Defaults
		/// <summary>
		/// xNet packages place parameters contiguously by default, while general packages do not.
		/// </summary>
		internal static bool PlaceParametersContiguously { get { return true; } }
		#endregion
	}
}
