namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// This is the null implementation (also known as the Null Object pattern) of the
    /// ILicenseManager interface.
    /// </summary>
    public sealed class NullLicenseManager : ILicenseManager
    {
        #region ILicenseManager Members

        /// <summary>
        /// The key is ignored, and no exception is thrown, so callers never see a failed
        /// activation.
        /// </summary>
        public void ActivateLicense(string authorizationKey)
        { }

        public void ActivateTrialLicense()
        { }

        /// <summary>
        /// Never raised by this class, so subscribers are never notified.
        /// </summary>
        public event System.EventHandler AuthorizationDenied;

        /// <summary>
        /// The path is ignored. Licensing is treated as ready as soon as the object exists.
        /// </summary>
        public void BeginInitializeLicensing(string licensePath)
        { }

        public ILicense RequestLicense()
        {
            // Return the Null Object (NullLicense == Null Object Pattern)
            return new NullLicense();
        }

        #endregion
    }
}
