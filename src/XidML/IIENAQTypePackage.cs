namespace IXVIVEL.XidML
{
    /// <summary>
    /// An IENA Q-type package, with a destination as well as a source.
    /// </summary>
    public interface IIENAQTypePackage : IIENAEthernetPackage
    {
        /// <summary>
        /// Creates a new IENAEthernetPackageDestination
        /// </summary>
        IIENAEthernetPackageDestination AddDestination();

        /// <summary>
        /// Removes the destination from the Package
        /// </summary>
        void RemoveDestination();

        /// <summary>
        /// Replaces the current source with the given one, or inserts it after Properties.
        /// </summary>
        void AddSource(IIENAEthernetPackageSource source);
    }
}
