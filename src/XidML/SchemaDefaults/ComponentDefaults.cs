using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the minOccurs/maxOccurs defaults as well as the built-in and custom data type defaults
	/// as defined in the XidML 2.0 schema (Version 2.0) for the header component.
	/// </summary>
	internal class ComponentDefaults
	{
		#region Attribute Defaults

		/// <summary>
		/// Enabled defaults to true
		/// </summary>
		internal static bool Enabled { get { return true; } }

		#endregion
	}
}
