using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// Class defines the default value for the occurrences attribute as defined in the XidML 2.0 schema
	/// (Version 2.0) for Package Content Location.
	/// </summary>
	internal class GeneralPackageConentLocationSchemaDefaults
	{
		/// <summary>
		/// A content location that has no occurrences attribute is taken to occur once.
		/// </summary>
		internal static int Occurrences { get { return 1; } }
	}
}
