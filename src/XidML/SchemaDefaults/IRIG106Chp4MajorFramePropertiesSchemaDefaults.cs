using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the default values for the attributes (as defined by the IRIG106 Chapter4 Major Frame Properties 
	/// enumeration type) in the IRIG106 Chapter4 Major Frame Properties as defined by the XidML 2.0 schema (Version 2.0) for 
	/// General Packages.
	/// </summary>
	internal class IRIG106Chp4MajorFramePropertiesSchemaDefaults
	{
		#region Attribute Defaults

		// Parity
		internal static ParityValues DefaultParity { get { return ParityValues.None; } }

		#endregion
	}
}
