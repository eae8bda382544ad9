namespace IXVIVEL.XidML
{
    /// <summary>
    /// Specifies a contract for describing the properties of the IENA Ethernet Package.
    /// </summary>
    public interface IIENAEthernetPackage : IPackage
    {
        #region Methods
        /// <summary>
        /// Creates a new IENAEthernetPackageSource
        /// </summary>
        /// <returns></returns>
        IIENAEthernetPackageSource AddSource();

        /// <summary>
        /// Removes the source from the Package
        /// </summary>
        void RemoveSource();

        #endregion
    }
}
