namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the elements of a xdefml pin group
    /// </summary>
    public interface IPinGroup : IPinoutItemBase, IHasDescriptions
    {
        /// <summary>
        /// Gets the pins collection
        /// </summary>
        ISimpleCollection<IPinoutItemBase> Pins { get; }
    }
}
