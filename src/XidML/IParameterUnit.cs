using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a ParameterUnit object.
    /// </summary>
    public interface IParameterUnit : IFtiComponent
    {

        #region BaseUnit
        /// <summary>
        /// Gets/Sets the BaseUnit of the ParameterUnit.
        /// </summary>
        Unit BaseUnit { get; set; }
        #endregion

        #region Scale
        /// <summary>
        /// Determines if a value for the ParameterUnit Scale attribute exists. Check it before
        /// reading Scale, which is nullable.
        /// </summary>
        bool HasValueScale { get; }
        /// <summary>
        /// Gets/Sets the Scale of the ParameterUnit.
        /// </summary>
        double? Scale { get; set; }

        /// <summary>
        /// Gets/Sets the Scale of the ParameterUnit as a string.
        /// </summary>
        string ScaleAsString { get; set; }
        #endregion

        #region Offset
        /// <summary>
        /// Determines if a value for the ParameterUnit Offset attribute exists. Check it before
        /// reading Offset, which is nullable.
        /// </summary>
        bool HasValueOffset { get; }
        /// <summary>
        /// Gets/Sets the Offset of the ParameterUnit.
        /// </summary>
        double? Offset { get; set; }

        /// <summary>
        /// Gets/Sets the Offset of the ParameterUnit as a string.
        /// </summary>
        string OffsetAsString { get; set; }
        #endregion
    }
}
