namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes the contract for defining a Name-Value Pair object.
    /// </summary>
    public interface INaveValuePair
    {
        /// <summary>
        /// Gets/Sets the name of the Name-Value Pair.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets/Sets the value of the Name-Value Pair.
        /// </summary>
        string Value { get; set; }
    }
}
