using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Parameters;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a parameter object.
    /// </summary>
    public interface IParameter : IFtiComponent
    {
        /// <summary>
        /// Determines if a value for the Parameter Unit attribute exists.
        /// </summary>
        bool HasValueParameterUnitReference { get; }

        /// <summary>
        /// Gets/Sets the ParameterUnit reference name of the Parameter.
        /// </summary>
        string ParameterUnitReference { get; set; }

        /// <summary>
        /// Gets the ParameterUnit object based on the ParameterUnitReference as defined in the XidML component.
        /// </summary>
        IParameterUnit ParameterUnit { get; }

        /// <summary>
        /// Gets the EngineeringUnit as defined by the ParameterUnit for this Parameter.
        /// </summary>
        string EngineeringUnit { get; }

        /// <summary>
        /// Gets/Sets the ParameterDirection of the Parameter.
        /// </summary>
        ParameterDirection? Orientation { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter Orientation/Direction attribute exists.
        /// </summary>
        bool HasValueOrientation { get; }

        /// <summary>
        /// Gets/Sets the size in bits of the Parameter.
        /// </summary>
        int? SizeInBits { get; set; }

        /// <summary>
        /// Gets/Sets the SizeInBits attribute of the Parameter as a String.
        /// </summary>
        string SizeInBitsAsString { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter SizeInBits attribute exists.
        /// </summary>
        bool HasValueSizeInBits { get; }

        /// <summary>
        /// Gets the BaseUnit scale factor of the Parameter based on scale as defined by the ParameterUnit.
        /// </summary>
        double Scale { get; }

        /// <summary>
        /// Gets the BaseUnit scale factor of the Parameter based on scale as defined by the ParameterUnit as a string.
        /// </summary>
        string ScaleAsString { get; }

        /// <summary>
        /// Gets the BaseUnit offset of the Parameter based on offset as defined by the ParameterUnit.
        /// </summary>
        double Offset { get; }

        /// <summary>
        /// Gets the BaseUnit offset of the Parameter based on offset as defined by the ParameterUnit as a string.
        /// </summary>
        string OffsetAsString { get; }

        /// <summary>
        /// Gets/Sets the BaseUnit of the Parameter as defined by the ParameterUnit.
        /// </summary>
        Unit BaseUnit { get; set; }

        /// <summary>
        /// Determines if the Parameter has a BaseUnit attribute.
        /// </summary>
        bool HasValueBaseUnit { get; }

        /// <summary>
        /// Gets the BaseUnit of the Parameter as defined by the ParameterUnit as a string.
        /// </summary>
        string BaseUnitAsString { get; }

        /// <summary>
        /// Gets/Sets the RangeMaximum of the Parameter.
        /// </summary>
        double? RangeMaximum { get; set; }

        /// <summary>
        /// The mode-aware form of RangeMaximum, holding a separate maximum for each mode; null
        /// means no value for that mode.
        /// </summary>
        IModeAwareValue<double?> RangeMaximumValue { get; }

        /// <summary>
        /// Gets/Sets the RangeMaximum of the Parameter as a string.
        /// </summary>
        string RangeMaximumAsString { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter RangeMaximum attribute exists.
        /// </summary>
        bool HasValueRangeMaximum { get; }

        /// <summary>
        /// Gets/Sets the RangeMinimum of the Parameter.
        /// </summary>
        double? RangeMinimum { get; set; }

        /// <summary>
        /// The mode-aware form of RangeMinimum, holding a separate minimum for each mode; null
        /// means no value for that mode.
        /// </summary>
        IModeAwareValue<double?> RangeMinimumValue { get; }

        /// <summary>
        /// Gets/Sets the RangeMinimum of the Parameter as a string.
        /// </summary>
        string RangeMinimumAsString { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter RangeMinimum attribute exists.
        /// </summary>
        bool HasValueRangeMinimum { get; }

        /// <summary>
        /// Gets/Sets the DataFormat of the Parameter.
        /// </summary>
        DataFormat? DataFormat { get; set; }

        /// <summary>
        /// Gets/Sets the DataFormat of the Parameter as a string.
        /// </summary>
        string DataFormatAsString { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter DataFormat attribute exists.
        /// </summary>
        bool HasValueDataFormat { get; }

        /// <summary>
        /// Gets/Sets the ShortLabel of the Parameter.
        /// </summary>
        string ShortLabel { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter ShortLabel attribute exists.
        /// </summary>
        bool HasValueShortLabel { get; }

        /// <summary>
        /// Removes the ShortLabel of the Parameter.
        /// </summary>
        void RemoveShortLabel();

        /// <summary>
        /// Gets/Sets the LongLabel of the Parameter.
        /// </summary>
        string LongLabel { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter LongLabel attribute exists.
        /// </summary>
        bool HasValueLongLabel { get; }

        /// <summary>
        /// Removes the LongLabel of the Parameter.
        /// </summary>
        void RemoveLongLabel();

        /// <summary>
        /// Gets/Sets the VendorName for Parameter.
        /// </summary>
        string VendorName { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter VendorName attribute exists.
        /// </summary>
        bool HasVendorName { get; }

        /// <summary>
        /// Gets/Sets the Direction of the Parameter.
        /// </summary>
        Direction? Direction { get; set; }

        /// <summary>
        /// Determines if a value for the Direction attribute exists.
        /// </summary>
        bool HasValueDirection { get; }
        
        /// <summary>
        /// Gets/Sets the AlogrithmReference of the Parameter.
        /// </summary>
        string AlgorithmReference { get; set; }

        /// <summary>
        /// Determines if a value for the AlgorithmReference attribute exists.
        /// </summary>
        bool HasValueAlgorithmReference { get; }

        /// <summary>
        /// Removes an AlogrithmReference of the Parameter.
        /// </summary>
        void RemoveAlgorithmReference();

        /// <summary>
        /// Gets the Collection of BitEnumerations of the Parameter.
        /// </summary>
        IBitEnumerationCollection Enumerations { get; }

        /// <summary> 
        /// Gets the parameter hierarchy of a package, i.e. definition (owner) parameters that reference other definition (owner) parameters. 
        /// </summary> 
        IParameterCollection Parameters { get; }

        /// <summary>
        /// Gets a collection of child parameter mappings for all child parameters of this parameter (both instance and references).
        /// </summary>
        ISubParameterMappingCollection ParameterMappings { get; }

        /// <summary>
        /// Gets the ParentParameter of the Parameter.
        /// </summary>
        IParameter ParentParameter { get; }

        /// <summary>
        /// Creates AND Adds a child parameter to a package parameter.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="offset"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        IParameter CreateAddChildParameter(string parameterName, int offset);

        /// <summary>
        /// Gets the child parameter instance with the given name from the Package.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        IParameter GetChildParameter(string parameterName);

        /// <summary>
        /// Removes a child parameter within the Parameter.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        void RemoveChildParameter(string parameterName);

        /// <summary>
        /// Determines if a child parameter exists within this parameter.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        bool ChildParameterReferenceExists(string parameterName);

        /// <summary>
        /// Gets the Parameter Reference collection of child parameter references of the Parameter.
        /// </summary>
        IParameterReferenceCollection ChildParameterReferences { get; }

        /// <summary>
        /// Adds a child parameter reference to a package parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="offset"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        void AddChildParameterReference(string parameterName, int offset);

        /// <summary>
        /// Removes a child parameter reference from the Parameter.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        void RemoveChildParameterReference(string parameterName);

        /// <summary>
        /// Determines if a child parameter instance exists.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when the parameterName parameter is null</exception>
        bool ChildParameterInstanceExists(string parameterName);

        /// <summary>
        /// Gets the parameter instance collection of child parameters of a Parameter.
        /// </summary>
        IParameterCollection ChildParameterInstances { get; }
    }
}
