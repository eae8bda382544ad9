namespace IXVIVEL.XdefML
{
    using IXVIVEL.Common.DataTypes;

    /// <summary>
    /// Interface that exposes parameter members.
    /// </summary>
    public interface IParameter : IParameterBase, IOccurrences
    {
        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        ParameterDirection? Orientation { get; set; }
   }
}
