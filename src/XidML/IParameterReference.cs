using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a parameter reference object.
    /// </summary>
    public interface IParameterReference
    {
        /// <summary>
        /// Gets/Sets the name of the Parameter.
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// Gets/Sets the VendorName of the Parameter.
        /// </summary>
        string VendorName { get; set; }
        
        /// <summary>
        /// Gets/Sets the ParameterDirection of the Parameter.
        /// </summary>
        ParameterDirection Orientation { get; set; }

        /// <summary>
        /// Determines if a value for the Parameter Orientation/Direction attribute exists.
        /// </summary>
        bool HasValueOrientation { get; }
    }
}
