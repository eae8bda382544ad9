namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes a package containing TmNS message data.
    /// </summary>
    public interface ITmNSMessagePackage : IPackage
    {
        #region Methods
        /// <summary>
        /// Removes the TmNSMessagePackageSource from the TmNSMessagePackage.
        /// </summary>
        void RemoveSource();

        /// <summary>
        /// Adds a TmNSMessagePackageSource to the TmNSMessagePackage.
        /// </summary>
        ITmNSMessagePackageSource AddSource();

        /// <summary>
        /// Removes a TmNSMessagePackageDestination to the TmNSMessagePackage.
        /// </summary>
        void RemoveDestination();

        /// <summary>
        /// Adds a TmNSMessagePackageDestination to the TmNSMessagePackage.
        /// </summary>
        ITmNSMessagePackageDestination AddDestination();

        #endregion
    }
}
