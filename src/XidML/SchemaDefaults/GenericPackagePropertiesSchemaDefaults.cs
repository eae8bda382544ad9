using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the default values for the attributes (as defined by the Generic Package Properties 
	/// enumeration type) in the Package Properties element as defined by the XidML 2.0 schema (Version 2.0) for 
	/// General Packages.
	/// </summary>
	internal class GenericPackagePropertiesSchemaDefaults
	{
		#region Attribute Defaults
		#region Package Bit Attributes
		//Default Most Significant Bit (Bit Directionality of a Package - A package Bit attribute is First)
		internal static string DefaultMostSignificantBitAsString { get { return MostSignificantBit.First.ToString(); } }
		/// <summary>
		/// Used for a package's bit direction when the package element gives none.
		/// </summary>
		internal static MostSignificantBit DefaultMostSignificantBit { get { return MostSignificantBit.First; } }
		#endregion

		#region Content Bit Attributes
		//Default Parity Value (If a parameter mapping defines a parity direction value, use that, otherwise
		// use the content bit attribute defaults)
		internal static string DefaultParityAsString { get { return ParityValues.None.ToString(); } }
		/// <summary>
		/// A parity value on a parameter mapping overrides this content-bit default.
		/// </summary>
		internal static ParityValues DefaultParity { get { return ParityValues.None; } }
		#endregion

		#region Mappings
		//Default Justification Value (If a parameter mapping defines a justification value, use that, otherwise
		// use the mapping method default
		internal static string DefaultJustificationAsString { get { return JustificationValues.Left.ToString(); } }
		/// <summary>
		/// Used only when a parameter mapping gives no justification of its own.
		/// </summary>
		internal static JustificationValues DefaultJustification { get { return JustificationValues.Left; } }

		//Default Complement (If a parameter mapping defines a complement value, use that, otherwise use the
		// mapping method default
		internal static string DefaultComplementAsString { get { return "No"; } }
		/// <summary>
		/// The XML form is "No" while the typed form is false; keep the two in step.
		/// </summary>
		internal static bool DefaultComplement { get { return false; } }

		//Default Fill Value (If a parameter mapping defines a fill value, use that, otherwise use the mapping
		// method default
		internal static string DefaultFillValue { get { return ""; } }
		#endregion

		#region Masking
		//Default Mask (If a parameter mapping defines a mask value, use that, otherwise use the mask entire 
		// parameter value	
		internal static string DefaultMask { get { return ""; } }
		#endregion
		#endregion
	}
}
