namespace IXVIVEL.LicenseManagerAPI
{
    public static class LicenseManagerFactory
    {
        /// <summary>
        /// Every call returns a new manager whose activation and initialization calls do nothing.
        /// </summary>
        public static ILicenseManager Create()
        {
            return new NullLicenseManager();
        }
    }
}
