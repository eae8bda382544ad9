using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the minOccurs/maxOccurs defaults as well as the built-in and custom data type defaults
	/// as defined in the XidML 2.0 schema (Version 2.0) for the parameter.
	/// </summary>
	internal class ParameterSchemaDefaults
	{
		#region Attribute Defaults
		/// <summary>
		/// These are the values a parameter takes when the schema attribute is absent.
		/// </summary>
		internal static ParameterDirection Orientation { get { return ParameterDirection.Read; } }
		internal static DataFormat DataFormat { get { return DataFormat.OffsetBinary; } }
		internal static Unit BaseUnit { get { return Unit.Unitless; } }
		/// <summary>
		/// A parameter with no size given is taken as 16 bits wide.
		/// </summary>
		internal static int SizeInBits { get { return 16; } }
		internal static double Scale { get { return 1.0; } }
		internal static double Offset { get { return 0.0; } }
		/// <summary>
		/// NaN means that no range limit is set; compare with double.IsNaN, because NaN == NaN is
		/// false.
		/// </summary>
		internal static double RangeMaximum { get { return double.NaN; } }
		internal static double RangeMinimum { get { return double.NaN; } }
		#endregion
	}
}
