namespace IXVIVEL.XidML
{
    /// <summary>
    /// Types of data manipulation which can be performed on a XidML data set
    /// </summary>
    public enum XidMLDataChangeType
    {
        /// <summary>
        /// Data values are to be inserted into the root node
        /// </summary>
        Insert,

        /// <summary>
        /// Data values are to be removed from the root node
        /// </summary>
        Remove,

        /// <summary>
        /// Data values in the root node are to be updated (just the data values, not the node)
        /// </summary>
        Update,

        /// <summary>
        /// Root node is to be replaced
        /// </summary>
        Replace
    }
}
