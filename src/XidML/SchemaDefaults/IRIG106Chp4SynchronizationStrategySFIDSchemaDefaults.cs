using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML.SchemaDefaults
{
	/// <summary>
	/// The following class defines the default values for the attributes (as defined by the IRIG106 Chapter4 Synchronization Strategy SFID 
	/// enumeration type) in the IRIG106 Chapter4 Synchronization Strategy SFID as defined by the XidML 2.0 schema (Version 2.0) for 
	/// General Packages.
	/// </summary>
	internal class IRIG106Chp4SynchronizationStrategySFIDSchemaDefaults
	{
		#region Attribute Defaults

		// Justification
		internal static JustificationValues Justification { get { return JustificationValues.Left; } }

		// Start Value
		internal static int StartValue { get { return 0; } }

		#endregion
	}
}
