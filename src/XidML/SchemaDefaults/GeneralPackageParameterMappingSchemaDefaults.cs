using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the default values for the attributes (as defined by the Package Parameter Properties 
	/// enumeration type) in the package parameter mapping element as defined by the XidML 2.0 schema (Version 2.0) for 
	/// General Packages.
	/// </summary>
	internal class GeneralPackageParameterMappingSchemaDefaults
	{
		#region Attribute Defaults
		/// <summary>
		/// The string and typed members come in pairs. Each string must match its typed value, so
		/// change both together.
		/// </summary>
		internal static string MostSignificantBitAsString { get { return MostSignificantBit.First.ToString(); } }
		internal static MostSignificantBit MostSignificantBit { get { return MostSignificantBit.First; } }
		internal static string ParityAsString { get { return ParityValues.None.ToString(); } }
		internal static ParityValues Parity { get { return ParityValues.None; } }
		internal static string JustificationAsString { get { return JustificationValues.Left.ToString(); } }
		internal static JustificationValues Justification { get { return JustificationValues.Left; } }
		/// <summary>
		/// Complement is written as "No" in XML, while the typed default is false.
		/// </summary>
		internal static string ComplementAsString { get { return "No"; } }
		internal static bool Complement { get { return false; } }
		/// <summary>
		/// An empty fill value and an empty mask mean that no value is given.
		/// </summary>
		internal static string FillValue { get { return ""; } }
		internal static string Mask { get { return ""; } }
		#endregion
	}
}
