namespace IXVIVEL.LicenseManagerAPI
{
    /// <summary>
    /// Activates licenses and hands out the current license.
    /// </summary>
    public interface ILicenseManager
    {
        void ActivateLicense(string authorizationKey);

        void ActivateTrialLicense();

        event System.EventHandler AuthorizationDenied;

        void BeginInitializeLicensing(string licensePath);

        ILicense RequestLicense();
    }
}
