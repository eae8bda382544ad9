namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the members of a xdefml propagated value condition
    /// </summary>
    public interface IPropagatedValueCondition : IValueConditionBase, ISupportsOrOperations, ISupportsAndOperations
    {
        /// <summary>
        /// Gets or sets the propagated value identifier
        /// </summary>
        string PropagatedValueIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the conditional range
        /// </summary>
        IConditionalRange ConditionalRange { get; set; }
    }
}
