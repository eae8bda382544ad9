namespace IXVIVEL.XidML
{
    /// <summary>
    /// Describes a package containing Network Transport data.
    /// </summary>
    public interface INetworkTransportPackage : IPackage
    {
        #region Methods
        /// <summary>
        /// Adds a NetworkTransportPackageDestination to the NetworkTransportPackage.
        /// </summary>
        INetworkTransportPackageDestination AddDestination();

        /// <summary>
        /// Removes the NetworkTransportPackageDestination from the NetworkTransportPackage.
        /// </summary>
        void RemoveDestination();

        /// <summary>
        /// Adds a NetworkTransportPackageSource to the NetworkTransportPackage.
        /// </summary>
        INetworkTransportPackageSource AddSource();

        /// <summary>
        /// Removes the NetworkTransportPackageSource from the NetworkTransportPackage.
        /// </summary>
        void RemoveSource();
        #endregion
    }
}
