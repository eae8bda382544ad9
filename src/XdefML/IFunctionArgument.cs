namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml derived function argument
    /// </summary>
    public interface IFunctionArgument
    {
        /// <summary>
        /// Gets or sets the argument index
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// Gets or sets the argument value
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Gets or sets the argument propagate reference
        /// </summary>
        string PropagateReference { get; set; }
    }
}
