namespace IXVIVEL.XdefML
{
    /// <summary>
    /// Defines the member of a xdefml uniqueness constraint
    /// </summary>
    public interface IUniquenessConstraint
    {
        /// <summary>
        /// Gets or sets the uniqueness of the constraint
        /// </summary>
        UniquenessScope? Uniqueness { get; set; }

        /// <summary>
        /// Gets or sets the uniqueness ancestor level of the constraint
        /// </summary>
        int? UniquenessAncestorLevel { get; set; }
    }
}
