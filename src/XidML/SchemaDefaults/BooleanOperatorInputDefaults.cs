using IXVIVEL.XidML;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the minOccurs/maxOccurs defaults as well as the built-in and custom data type defaults
	/// as defined in the XidML 2.0 schema (Version 2.0) for the boolean operator input.
	/// </summary>
	internal class BooleanOperatorInputDefaults
	{
		#region Attribute Defaults

		/// <summary>
		/// Invert defaults to false
		/// </summary>
		internal static bool Invert { get { return false; } }

		#endregion
	}
}
