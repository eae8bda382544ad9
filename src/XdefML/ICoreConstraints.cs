namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml core constraint
    /// </summary>
    public interface ICoreConstraints : IInstanceConstraint
    {
        /// <summary>
        /// Gets or sets the default value of the core constraint
        /// </summary>
        string Default { get; set; }

        /// <summary>
        /// Gets or sets the data type of the core constraint
        /// </summary>
        DataType DataType { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the core constraint is publishable
        /// </summary>
        bool? Publishable { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the core constraint is held over for debug purposes
        /// </summary>
        bool? Debug { get; set; }
    }
}
