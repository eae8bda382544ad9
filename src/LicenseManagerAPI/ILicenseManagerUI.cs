namespace IXVIVEL.LicenseManagerAPI
{
    public interface ILicenseManagerUI
    {
        /// <summary>
        /// Implementations show the authorization prompt for one module. The parent is typed as
        /// object so that any window type can be passed.
        /// </summary>
        string ShowRequestAuthorizationMessage(LicenseContent licenseContent, object parent, Modules module);
    }
}
