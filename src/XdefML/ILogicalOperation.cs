namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml logical constraint
    /// </summary>
    /// <typeparam name="T">The type of condition to return</typeparam>
    public interface ILogicalOperation<T> : IValueConditionBase
    {
        /// <summary>
        /// Gets a list of conditions of type T
        /// </summary>
        ISimpleCollection<T> Conditions { get; }
    }
}
